/*
 * Wraps an Android Java plugin for device details, activity indicator, toasts, dialogs and local
 * notifications, and adds a second class for a separate purchase plugin. The static constructor
 * binds the plugin on Android and creates a GameObject named "DRARIRANativeUtil", the same name it
 * passes to the plugin's Init. On other platforms the getters return fixed defaults and the other
 * calls do nothing. DRARIRAOlleh creates itself lazily through Instance. It binds its plugin in
 * Awake and hands each purchase result to the stored callback once.
 */
using UnityEngine;

namespace SelreTix
{
	public class DRARIRANativeUtil	: MonoBehaviour
	{
		static private  DRARIRANativeUtil mInst =  null;
		static bool mIsHideSystemUI = false;
		static System.Action<int> mDialogCallback;
		static AndroidJavaObject mPlugin = null;

		/// <summary>
		/// The static constructor runs before any static member is used, so on Android the methods
		/// below find mPlugin already set. AddComponent runs Awake, which assigns mInst again and
		/// keeps the object alive across scene loads.
		/// </summary>
		static DRARIRANativeUtil()
		{	
			if(mPlugin == null && (Application.platform == RuntimePlatform.Android))
			{
				AndroidJavaClass jc= new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				AndroidJavaObject jo= jc.GetStatic<AndroidJavaObject>("currentActivity");
				mPlugin= new AndroidJavaClass("net.selretix.plugin.DRARIRANativeUtil");
				mPlugin.CallStatic("Init", jo, "DRARIRANativeUtil");
			}

			if(mInst == null)
			{
				GameObject go = new GameObject("DRARIRANativeUtil");
				mInst = go.AddComponent<DRARIRANativeUtil>();
			}				
		}

		void Awake()
		{
			mInst = this;
			DontDestroyOnLoad(this);	
		}

		void OnApplicationFocus(bool _focusStatus) 
		{
			// Hiding the system UI is applied again each time focus returns, as long as it was
			// requested.
			if(_focusStatus && mIsHideSystemUI)
			{
				HideSystemUI();
			}
		}

		public static string GetPhoneNumber()
		{
			string phone = "";

			if(Application.platform == RuntimePlatform.Android)
			{
				phone = mPlugin.CallStatic<string>("GetPhoneNumber");
			}

			return phone;
		}

		public static string GetSystemLanguage()
		{
			string language = "EN_US";

			if(Application.platform == RuntimePlatform.Android)
			{
				language = mPlugin.CallStatic<string>("GetSystemLanguage");
				if(string.IsNullOrEmpty(language) && string.IsNullOrEmpty(language))	language = "EN_US";
			}

			// Off Android this returns "EN_US"; on Android the plugin value is upper-cased, so
			// "ko" becomes "KO".
			return language.ToUpper();
		}

		public static string GetSystemCountry()
		{
			string ccode = "USA";

			if(Application.platform == RuntimePlatform.Android)
			{
				ccode = mPlugin.CallStatic<string>("GetSystemCountry");
				if(string.IsNullOrEmpty(ccode) && string.IsNullOrEmpty(ccode))	ccode = "USA";
			}

			return ccode.ToUpper();
		}

		public static string GetCountryCode()
		{
			// Tries the SIM country first, then the network country, then falls back to "US".
			string ccode = "US";

			if(Application.platform == RuntimePlatform.Android)
			{
				ccode = mPlugin.CallStatic<string>("GetSimCountryCode");
				if(string.IsNullOrEmpty(ccode))
				{
					ccode = mPlugin.CallStatic<string>("GetNetCountryCode");
					if(string.IsNullOrEmpty(ccode))				ccode = "US";
				}
			}

			return ccode.ToUpper();
		}

		public static string GetSimCountryCode()
		{
			string ccode = "US";

			if(Application.platform == RuntimePlatform.Android)
			{
				ccode = mPlugin.CallStatic<string>("GetSimCountryCode");
				if(string.IsNullOrEmpty(ccode))				ccode = "US";
			}

			return ccode.ToUpper();
		}

		public static string GetNetCountryCode()
		{
			string ccode = "US";

			if(Application.platform == RuntimePlatform.Android)
			{
				ccode = mPlugin.CallStatic<string>("GetNetCountryCode");
				if(string.IsNullOrEmpty(ccode))				ccode = "US";
			}

			return ccode.ToUpper();
		}

		public static int GetSDKVersion()
		{
			// Off Android this reports 9, which is below 19, so SetHideSystemUI always ends up
			// false there.
			int vcode = 9;
			if(Application.platform == RuntimePlatform.Android)
			{
				vcode = mPlugin.CallStatic<int>("GetSDKVersion");
			}
			
			return vcode;
		}

		void HideSystemUI()
		{
			if(Application.platform == RuntimePlatform.Android)
			{
				mPlugin.CallStatic("HideSystemUI");
			}			
		}

		public static void SetHideSystemUI(bool _b)
		{
			mIsHideSystemUI = _b;

			// Below SDK 19 the flag is forced off, so OnApplicationFocus never calls HideSystemUI.
			if(GetSDKVersion() < 19)	mIsHideSystemUI = false;
		}
		
		public static void StartActivityIndicator(string _msg = null)
		{	
			if(Application.platform == RuntimePlatform.Android)
			{
				if(_msg == null)
				{
					mPlugin.CallStatic("StartActivityIndicator");
				}
				else
				{
					mPlugin.CallStatic("StartActivityIndicator", _msg);
				}
			}		
		}
		
		public static void StopActivityIndicator()
		{
			if(Application.platform == RuntimePlatform.Android)
			{
				mPlugin.CallStatic("StopActivityIndicator");			
			}		
		}

		public static void ShowToast(string _msg)
		{
			if(Application.platform == RuntimePlatform.Android)
			{
				mPlugin.CallStatic("ShowToast", _msg);
			}
		}

		public static void ShowDialog(string _title, string _msg, string _ok, System.Action<int> _callback)
		{
			ShowDialog(_title, _msg, _ok, null, null, _callback);
		}

		public static void ShowDialog(string _title, string _msg, string _yes, string _no, System.Action<int> _callback)
		{
			ShowDialog(_title, _msg, _yes, _no, null, _callback);
		}

		/// <summary>
		/// Only one dialog callback is kept, and each new dialog replaces it, even off Android
		/// where no dialog is shown. Null or empty button labels are sent as empty strings.
		/// </summary>
		public static void ShowDialog(string _title, string _msg, string _btn1, string _btn2, string _btn3, System.Action<int> _callback)
		{
			mDialogCallback = _callback;
			
			if(Application.platform == RuntimePlatform.Android)
			{
				mPlugin.CallStatic("ShowDialog", _title, _msg, string.IsNullOrEmpty(_btn1) ? "" : _btn1, string.IsNullOrEmpty(_btn2) ? "" : _btn2, string.IsNullOrEmpty(_btn3) ? "" : _btn3);
			}
		}

		/// <summary>
		/// The button string is parsed as an int, so "2" calls the callback with 2, and text that
		/// is not a number makes int.Parse throw. The callback is not cleared afterwards.
		/// </summary>
		public void OnClick(string _str)
		{
			if(Application.platform == RuntimePlatform.Android)
			{
				mPlugin.CallStatic("HideDialog");
			}

			if(mDialogCallback != null) mDialogCallback(int.Parse(_str));
		}

		public static void ScheduleLocalNotification(int _id, string _icon, string _title, string _msg, int _hour, int _interval, bool _repeat = false)
		{
			if(Application.platform == RuntimePlatform.Android)
			{
				// When _hour is above 0, 86400 is passed in place of _interval; otherwise the hour
				// is sent as 0 along with _interval.
				if(_hour > 0)
				{
					mPlugin.CallStatic("ScheduleLocalNotification", _id, _icon, _title, _msg, _hour, 86400, _repeat);
				}
				else
				{
					mPlugin.CallStatic("ScheduleLocalNotification", _id, _icon, _title, _msg, 0, _interval, _repeat);					
				}
			}
		}

	}

	public class DRARIRAOlleh : MonoBehaviour 
	{
		static AndroidJavaObject mPlugin = null;
		static DRARIRAOlleh mInst = null;
		/// <summary>
		/// AddComponent runs Awake right away, and Awake sets mInst, so the getter returns the new
		/// instance.
		/// </summary>
		public static DRARIRAOlleh Instance
		{
			get 
			{
				if(mInst == null)
				{
					GameObject go = new GameObject("DRARIRAOlleh");
					go.AddComponent<DRARIRAOlleh>();
				}

				return mInst;
			}
		}

		static System.Action<bool, string> mCallback = null;

		/// <summary>
		/// Awake resets the plugin and callback so that Init binds again for this instance, using
		/// its GameObject name.
		/// </summary>
		void Awake()
		{
			mInst = this;
			mPlugin = null;
			mCallback = null;

			DontDestroyOnLoad(this);
						
			Init();	
		}
		
		public void Init()
		{			
			if(mPlugin == null && (Application.platform == RuntimePlatform.Android))
			{
				AndroidJavaClass jc= new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				AndroidJavaObject jo= jc.GetStatic<AndroidJavaObject>("currentActivity");
				mPlugin= new AndroidJavaClass("net.selretix.olleh.DRARIRAOllehIAP");
				mPlugin.CallStatic("Init", jo, name);
			}
		}

		public void PurchaseProduct(string _appID, string _digitID, System.Action<bool, string> _callback)
		{
			// Only the latest callback is kept. In the editor the purchase succeeds at once
			// without calling the plugin.
			mCallback = _callback;

			if(Application.isEditor)
			{
				PurchaseSuccess();
				return;
			}

			if(Application.platform == RuntimePlatform.Android)
			{
				mPlugin.CallStatic("PurchaseProduct", _appID, _digitID);
			}
		}

		/// <summary>
		/// Clearing after the call means each purchase request gets at most one result.
		/// </summary>
		void PurchaseSuccess()
		{
			if(mCallback != null) mCallback(true, "SUCCESS");
			mCallback = null;
		}

		void PurchaseFail(string _msg)
		{
			// A failure passes the plugin's message, where a success passes "SUCCESS".
			if(mCallback != null) mCallback(false, _msg);
			mCallback = null;
		}
	}
}
