/*
 * Keeps one persistent ad and offer-wall controller that connects at start, preloads a full-screen
 * ad event and turns earned points into game coins. All state lives in static flags that Awake
 * resets. Readiness of the preloaded ad comes back through SendEventSucceeded or SendEventFailed,
 * and closing the ad fetches the next one. Point balances flow from GetTapPoints to a spend of the
 * whole balance, and coins are added only after a successful spend.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class DRARIRATapjoy : MonoBehaviour, ITapjoyEvent
{
	private static string APP_ID = "YOUR_TAPJOY_APP_ID";
	private static string SECRET_KEY = "YOUR_TAPJOY_SECRET_KEY";
	private const string ENABLE_LOGGING_IOS = "TJC_OPTION_ENABLE_LOGGING";
	private static string ENABLE_LOGGING_ANDROID = "enable_logging";

	private static bool		mIsConnecting		= false;
	private static bool		mIsConnected		= false;
	private static bool		mIsPointSpending	= false;
	private static bool		mIsViewShowing		= false;
	private static bool		shouldTransition	= false;
	private static bool		mIsReadyFullAd		= false;
	private static bool		mIsLoadingFullAd	= false;
	private static TapjoyEvent	mFullAdEvent		= null;
	private static int		mSpendTapPoint		= 0;

	private static DRARIRATapjoy mInst = null;
	public static DRARIRATapjoy Instance
	{
		get
		{
			// Adding the component runs Awake at once, which sets mInst, so the first access
			// already returns the new object.
			if( mInst == null )
			{
				GameObject	go = new GameObject("DRARIRATapjoy");
				go.transform.position = Vector3.zero;
				go.AddComponent<DRARIRATapjoy>();
			}
			return mInst;
		}
	}	

	void Awake()
	{
		mInst = this;

		mIsConnecting		= false;
		mIsConnected		= false;
		mIsPointSpending	= false;
		mIsViewShowing		= false;
		shouldTransition	= false;
		mIsReadyFullAd		= false;
		mIsLoadingFullAd	= false;
		mFullAdEvent 		= null;

		DontDestroyOnLoad(this);
	}

	void Start()
	{
		if(Application.platform == RuntimePlatform.Android)
		{
			// Attaches the current thread to the Java VM before Connect makes its plugin calls.
			AndroidJNI.AttachCurrentThread();
		}

		Connect();
	}

	void OnApplicationPause(bool pause)
	{
		// Pause and resume reach the plugin only while shouldTransition is false. ShowFullAd and
		// ShowOffers set it to true, and the resume after the ad sets it back.
		if (!shouldTransition)
		{
			if (pause)
			{
				TapjoyPlugin.AppPause ();
			}
			else
			{
				TapjoyPlugin.AppResume ();
			}
		}
		else if (!pause)
		{
			shouldTransition = false;
		}
	}

	/// <summary>
	/// Each += here has a matching -= in OnDisable, so disabling and re-enabling the object never
	/// leaves a handler subscribed twice.
	/// </summary>
	void OnEnable()
	{
		//Declaring Delegate Methods
		TapjoyPlugin.connectCallSucceeded		+= HandleTapjoyConnectSuccess;
		TapjoyPlugin.connectCallFailed			+= HandleTapjoyConnectFailed;

		TapjoyPlugin.getTapPointsSucceeded		+= HandleGetTapPointsSucceeded;
		TapjoyPlugin.getTapPointsFailed			+= HandleGetTapPointsFailed;

		TapjoyPlugin.spendTapPointsSucceeded	+= HandleSpendTapPointsSucceeded;
		TapjoyPlugin.spendTapPointsFailed		+= HandleSpendTapPointsFailed;

		TapjoyPlugin.awardTapPointsSucceeded	+= HandleAwardTapPointsSucceeded;
		TapjoyPlugin.awardTapPointsFailed		+= HandleAwardTapPointsFailed;
		TapjoyPlugin.tapPointsEarned			+= HandleTapPointsEarned;

		TapjoyPlugin.getFullScreenAdSucceeded	+= HandleGetFullScreenAdSucceeded;
		TapjoyPlugin.getFullScreenAdFailed		+= HandleGetFullScreenAdFailed;

		TapjoyPlugin.getDisplayAdSucceeded		+= HandleGetDisplayAdSucceeded;
		TapjoyPlugin.getDisplayAdFailed			+= HandleGetDisplayAdFailed;

		TapjoyPlugin.videoAdStarted				+= HandleVideoAdStarted;
		TapjoyPlugin.videoAdFailed				+= HandleVideoAdFailed;
		TapjoyPlugin.videoAdCompleted			+= HandleVideoAdCompleted;

		TapjoyPlugin.viewOpened					+= HandleViewOpened;
		TapjoyPlugin.viewClosed					+= HandleViewClosed;

		TapjoyPlugin.showOffersFailed			+= HandleShowOffersFailed;
	}

	void OnDisable()
	{
		TapjoyPlugin.connectCallSucceeded		-= HandleTapjoyConnectSuccess;
		TapjoyPlugin.connectCallFailed			-= HandleTapjoyConnectFailed;

		TapjoyPlugin.getTapPointsSucceeded		-= HandleGetTapPointsSucceeded;
		TapjoyPlugin.getTapPointsFailed			-= HandleGetTapPointsFailed;

		TapjoyPlugin.spendTapPointsSucceeded	-= HandleSpendTapPointsSucceeded;
		TapjoyPlugin.spendTapPointsFailed		-= HandleSpendTapPointsFailed;

		TapjoyPlugin.awardTapPointsSucceeded	-= HandleAwardTapPointsSucceeded;
		TapjoyPlugin.awardTapPointsFailed		-= HandleAwardTapPointsFailed;
		TapjoyPlugin.tapPointsEarned			-= HandleTapPointsEarned;

		TapjoyPlugin.getFullScreenAdSucceeded	-= HandleGetFullScreenAdSucceeded;
		TapjoyPlugin.getFullScreenAdFailed		-= HandleGetFullScreenAdFailed;

		TapjoyPlugin.getDisplayAdSucceeded		-= HandleGetDisplayAdSucceeded;
		TapjoyPlugin.getDisplayAdFailed			-= HandleGetDisplayAdFailed;

		TapjoyPlugin.videoAdStarted				-= HandleVideoAdStarted;
		TapjoyPlugin.videoAdFailed				-= HandleVideoAdFailed;
		TapjoyPlugin.videoAdCompleted			-= HandleVideoAdCompleted;

		TapjoyPlugin.viewOpened					-= HandleViewOpened;
		TapjoyPlugin.viewClosed					-= HandleViewClosed;

		TapjoyPlugin.showOffersFailed			-= HandleShowOffersFailed;
	}

	public void HandleTapjoyConnectSuccess()
	{
		mIsConnecting	= false;
		mIsConnected	= true;

		GetFullAd();
	}

	public void HandleTapjoyConnectFailed()
	{
		mIsConnecting	= false;
		mIsConnected	= false;
	}

	//get tap point
	void HandleGetTapPointsSucceeded(int points)
	{
		// Blocks a second spend while one is in flight, so the same balance is not converted
		// twice.
		if( mIsPointSpending == true )
			return;

		// Uses the value returned by QueryTapPoints, not the points argument. The whole balance is
		// spent only after Google sign-in has finished and succeeded.
		mSpendTapPoint = TapjoyPlugin.QueryTapPoints();
		if( mSpendTapPoint > 0 && DRARIRAGoogle.Instance.Authenticated == true && DRARIRAGoogle.Instance.Authenticating == false )
		{
			mIsPointSpending = true;
			TapjoyPlugin.SpendTapPoints (mSpendTapPoint);
		}
	}

	public void HandleGetTapPointsFailed()
	{
	}

	//spend tap point
	public void HandleSpendTapPointsSucceeded(int points)
	{
		TapjoyPlugin.QueryTapPoints ();

		if( mSpendTapPoint > 0 )
		{
			// Credits the amount recorded before the spend. For example, a balance of 25 leads to
			// SpendTapPoints(25) and then addCoin(25).
			xStage.addCoin( mSpendTapPoint );
		}
		mSpendTapPoint = 0;

		mIsPointSpending = false;
	}

	public void HandleSpendTapPointsFailed()
	{
		// Clears the guard so that the next balance result can try the spend again.
		mIsPointSpending = false;
	}

	// Tap Points Delegates
	public void HandleAwardTapPointsSucceeded()
	{
		TapjoyPlugin.QueryTapPoints ();
	}

	public void HandleAwardTapPointsFailed()
	{
	}

	public void HandleTapPointsEarned(int points)
	{
		TapjoyPlugin.ShowDefaultEarnedCurrencyAlert ();
	}

	// Tapjoy Delegates

	public void HandleGetFullScreenAdSucceeded()
	{
	}

	public void HandleGetFullScreenAdFailed()
	{
	}

	public void HandleGetDisplayAdSucceeded()
	{
	}

	public void HandleGetDisplayAdFailed()
	{
	}

	public void HandleVideoAdStarted()
	{
	}

	public void HandleVideoAdFailed()
	{
	}

	public void HandleVideoAdCompleted()
	{
	}

	public void HandleViewOpened(TapjoyViewType viewType)
	{
	   mIsViewShowing = true;
	}

	public void HandleViewClosed(TapjoyViewType viewType)
	{
		mIsViewShowing = false;
		// Closing any view asks for the balance again, which leads back to
		// HandleGetTapPointsSucceeded.
		TapjoyPlugin.GetTapPoints();
	}

	public void HandleShowOffersFailed()
	{
		mIsViewShowing = false;
	}

	public void SendEventSucceeded(TapjoyEvent tapjoyEvent, bool contentIsAvailable)
	{
		// Only the current full-ad event counts, matched by name, and contentIsAvailable decides
		// whether ShowFullAd may show it.
		if (mFullAdEvent != null && tapjoyEvent.GetName() == mFullAdEvent.GetName()) 
		{
			mIsReadyFullAd = contentIsAvailable;
			mIsLoadingFullAd = false;
		}
	}

	public void ContentIsReady(TapjoyEvent tapjoyEvent, int status)
	{
	}

	public void SendEventFailed(TapjoyEvent tapjoyEvent, string error)
	{
		if (mFullAdEvent != null && tapjoyEvent.GetName() == mFullAdEvent.GetName()) 
		{
			mIsReadyFullAd = false;
			mIsLoadingFullAd = false;
		}
	}

	public void ContentDidAppear(TapjoyEvent tapjoyEvent)
	{
	}

	public void ContentDidDisappear(TapjoyEvent tapjoyEvent)
	{
		if (mFullAdEvent != null && tapjoyEvent.GetName() == mFullAdEvent.GetName())
		{
			// Once the shown ad goes away, the next one is preloaded so that a later ShowFullAd
			// need not wait.
			GetFullAd ();
		}
	}

	public void DidRequestAction(TapjoyEvent tapjoyEvent, TapjoyEventRequest request)
	{
		// Decline the request
		request.EventRequestCompleted();
	}

	private void Connect()
	{
		mIsConnecting	= true;
		mIsConnected	= false;

		// In the editor the flags stay at connecting and not connected, and no plugin call is
		// made.
		if( Application.isEditor ) return;

		Dictionary<string, object> flags = new Dictionary<string, object>();
		if (Application.platform == RuntimePlatform.Android)
		{
			flags.Add (ENABLE_LOGGING_ANDROID, true);
			TapjoyPlugin.RequestTapjoyConnect (APP_ID, SECRET_KEY, flags);
		}
		else if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			flags.Add (ENABLE_LOGGING_IOS, true);
			flags.Add ("TJC_OPTION_COLLECT_MAC_ADDRESS", "1");
			TapjoyPlugin.RequestTapjoyConnect (APP_ID, SECRET_KEY, flags);
		}

		// Requests the balance right after the connect request, so points earned earlier are
		// picked up soon after start.
		TapjoyPlugin.GetTapPoints ();
	}

	private void GetFullAd()
	{
		if( Application.isEditor ) return;

		// Marks a load in progress until SendEventSucceeded or SendEventFailed arrives for this
		// event; ShowFullAd does nothing meanwhile.
		mIsReadyFullAd = false;
		mIsLoadingFullAd = true;

		mFullAdEvent = new TapjoyEvent("abandon_in_app_purchase", this);
		if (mFullAdEvent != null)
		{
			mFullAdEvent.EnablePreload(true);
			mFullAdEvent.Send();
		}
	}

	public void QueryTapPoints()
	{
		if( Application.isEditor ) return;

		TapjoyPlugin.GetTapPoints ();
	}

	public void ShowFullAd()
	{
		if( Application.isEditor ) return;

		// Each call does one step: reconnect if disconnected, start a load if nothing is ready, or
		// show the ready ad. For example, the first call after connecting with nothing preloaded
		// starts GetFullAd and returns.
		if( mIsConnecting || mIsViewShowing || mIsLoadingFullAd )
			return;

		if( mIsConnected == false )
		{
			Connect();
			return;
		}

		if( mIsReadyFullAd == true )
		{
			// If the event reports ready but its content is not, the call does nothing and no
			// reload is started.
			if( mFullAdEvent.IsContentReady() == true )
			{
				shouldTransition = true;
				mFullAdEvent.Show();
			}
		}
		else
		{
			GetFullAd();
		}
	}

	public void ShowOffers()
	{
		if (Application.isEditor)
			return;

		if (mIsConnecting || mIsViewShowing)
			return;

		if (mIsConnected == false)
		{
			Connect ();
			return;
		}

		// Offers skip the full-ad loading check; only connection state and an already open view
		// block them.
		shouldTransition = true;
		TapjoyPlugin.ShowOffers ();
	}
}
