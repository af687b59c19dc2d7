// Stand-in for the Tapjoy plugin (offer wall, full-screen event content and the point balance).
// No server: connecting succeeds, event content is ready once sent, a shown view opens and closes
// at once, and the point balance starts at 0. Events are public static delegate fields, so a test
// can raise them; a test may also set the balance through tapPoints.
using System;
using System.Collections.Generic;

public enum TapjoyViewType
{
	OfferWall,
	FullScreenAd
}

public interface ITapjoyEvent
{
	void SendEventSucceeded(TapjoyEvent tapjoyEvent, bool contentIsAvailable);
	void SendEventFailed(TapjoyEvent tapjoyEvent, string error);
	void ContentIsReady(TapjoyEvent tapjoyEvent, int status);
	void ContentDidAppear(TapjoyEvent tapjoyEvent);
	void ContentDidDisappear(TapjoyEvent tapjoyEvent);
	void DidRequestAction(TapjoyEvent tapjoyEvent, TapjoyEventRequest request);
}

public class TapjoyEventRequest
{
	public bool Completed { get; private set; }

	public void EventRequestCompleted()
	{
		Completed = true;
	}
}

public class TapjoyEvent
{
	private string mName;
	private ITapjoyEvent mCallback;
	private bool mContentReady;

	public TapjoyEvent(string eventName, ITapjoyEvent callback)
	{
		mName = eventName;
		mCallback = callback;
	}

	public bool PreloadEnabled { get; private set; }

	public int ShowCount { get; private set; }

	public string GetName()
	{
		return mName;
	}

	public void EnablePreload(bool shouldPreload)
	{
		PreloadEnabled = shouldPreload;
	}

	// Content is available at once.
	public void Send()
	{
		mContentReady = true;
		if (mCallback != null)
		{
			mCallback.SendEventSucceeded(this, true);
		}
	}

	public bool IsContentReady()
	{
		return mContentReady;
	}

	// Shows the content, which appears and goes away again at once; with no content ready it does
	// nothing.
	public void Show()
	{
		if (!mContentReady)
		{
			return;
		}
		mContentReady = false;
		ShowCount++;
		if (mCallback != null)
		{
			mCallback.ContentDidAppear(this);
			mCallback.ContentDidDisappear(this);
		}
	}
}

public static class TapjoyPlugin
{
	// The point balance.
	public static int tapPoints;

	public static Action connectCallSucceeded;
	public static Action connectCallFailed;
	public static Action<int> getTapPointsSucceeded;
	public static Action getTapPointsFailed;
	public static Action<int> spendTapPointsSucceeded;
	public static Action spendTapPointsFailed;
	public static Action awardTapPointsSucceeded;
	public static Action awardTapPointsFailed;
	public static Action<int> tapPointsEarned;
	public static Action getFullScreenAdSucceeded;
	public static Action getFullScreenAdFailed;
	public static Action getDisplayAdSucceeded;
	public static Action getDisplayAdFailed;
	public static Action videoAdStarted;
	public static Action videoAdFailed;
	public static Action videoAdCompleted;
	public static Action<TapjoyViewType> viewOpened;
	public static Action<TapjoyViewType> viewClosed;
	public static Action showOffersFailed;

	public static bool Paused { get; private set; }

	public static int OffersShowCount { get; private set; }

	public static void RequestTapjoyConnect(string appID, string secretKey, Dictionary<string, object> flags)
	{
		Action handler = connectCallSucceeded;
		if (handler != null)
		{
			handler();
		}
	}

	public static void AppPause()
	{
		Paused = true;
	}

	public static void AppResume()
	{
		Paused = false;
	}

	public static void GetTapPoints()
	{
		Action<int> handler = getTapPointsSucceeded;
		if (handler != null)
		{
			handler(tapPoints);
		}
	}

	public static int QueryTapPoints()
	{
		return tapPoints;
	}

	public static void SpendTapPoints(int points)
	{
		if (points > tapPoints)
		{
			Action failed = spendTapPointsFailed;
			if (failed != null)
			{
				failed();
			}
			return;
		}
		tapPoints -= points;
		Action<int> handler = spendTapPointsSucceeded;
		if (handler != null)
		{
			handler(tapPoints);
		}
	}

	public static void ShowDefaultEarnedCurrencyAlert()
	{
	}

	// The offer wall opens and closes again at once.
	public static void ShowOffers()
	{
		OffersShowCount++;
		Action<TapjoyViewType> opened = viewOpened;
		if (opened != null)
		{
			opened(TapjoyViewType.OfferWall);
		}
		Action<TapjoyViewType> closed = viewClosed;
		if (closed != null)
		{
			closed(TapjoyViewType.OfferWall);
		}
	}
}
