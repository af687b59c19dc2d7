/*
 * Static bridge to an Android Java plugin that reports device language, country, SIM and network
 * country codes, phone number and SDK version, and sets alarms or hides the system bars. A static
 * constructor binds the plugin to the current activity on first use. Every method calls the plugin
 * only on Android and otherwise returns a fixed default.
 */
using UnityEngine;

public class DRARIRANativeUtil
{
    private static AndroidJavaObject mPlugin = null;
	
    static DRARIRANativeUtil()
    {
        // Runs once, on first access to any member; off Android mPlugin stays null, which is why
        // each method checks the platform again before using it.
        if( mPlugin == null && Application.platform == RuntimePlatform.Android)
        {
            AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject activity = unity.GetStatic<AndroidJavaObject>("currentActivity");
            mPlugin = new AndroidJavaClass("net.selretix.plugin.DRARIRANativeUtil");
            mPlugin.CallStatic("Init", activity);
        }
    }
    public static string GetPhoneNumber()
    {
        // Off Android this is an empty string; unlike the other getters it gets no fallback and is
        // not uppercased.
        string phoneNum=string.Empty;
        if( Application.platform == RuntimePlatform.Android)
        {
            phoneNum = mPlugin.CallStatic<string>("GetPhoneNumber");
        }
        return phoneNum;
    }

    public static string GetSystemLanguage()
    {
        // A null or empty plugin result falls back to EN_US, and every result is uppercased.
        string lang = "EN_US";

        if(Application.platform == RuntimePlatform.Android)
        {
            lang = mPlugin.CallStatic<string>("GetSystemLanguage");
            if(string.IsNullOrEmpty(lang) == true)
            {				
                lang = "EN_US";
            }
        }

        return lang.ToUpper();
    }
    public static string GetSystemCountry()
    {
        string country = "USA";

        if(Application.platform == RuntimePlatform.Android)
        {
            country = mPlugin.CallStatic<string>("GetSystemCountry");
            if(string.IsNullOrEmpty(country) == true)
            {
                country = "USA";
            }
        }

        return country.ToUpper();
    }
    public static string GetCountryCode()
    {
        // Tries the SIM code, then the network code, then US: an empty SIM code and a network code
        // of "kr" give "KR".
        string code = "US";

        if(Application.platform == RuntimePlatform.Android)
        {
            code = mPlugin.CallStatic<string>("GetSimCountryCode");
            if(string.IsNullOrEmpty(code) == true)
            {			
                code = mPlugin.CallStatic<string>("GetNetCountryCode");
                if(string.IsNullOrEmpty(code) == true)
                {			
                    code = "US";
                }
            }
        }

        return code.ToUpper();
    }

    public static string GetSimCountryCode()
    {
        string code = "US";

        if(Application.platform == RuntimePlatform.Android)
        {
            code = mPlugin.CallStatic<string>("GetSimCountryCode");
            if(string.IsNullOrEmpty(code) == true)
            {			
                code = "US";
            }
        }

        return code.ToUpper();
    }
    public static string GetNetCountryCode()
    {
        string code = "US";

        if(Application.platform == RuntimePlatform.Android)
        {
            code = mPlugin.CallStatic<string>("GetNetCountryCode");
            if(string.IsNullOrEmpty(code) == true)
            {			
                code = "US";
            }
        }

        return code.ToUpper();
    }
    public static int GetSDKVersion()
    {
        // Returned unchanged off Android; on Android the plugin's value is used with no fallback.
        int ver = 9;
        if(Application.platform == RuntimePlatform.Android)
        {
            ver = mPlugin.CallStatic<int>("GetSDKVersion");
        }

        return ver;
    }	
    public static void SetAlarm()
    {
        if(Application.platform == RuntimePlatform.Android)
        {
            mPlugin.CallStatic("SetAlarm");
        }
    }

    public static void HideSystemUI()
	{
		if(Application.platform == RuntimePlatform.Android)
		{
			mPlugin.CallStatic("HideSystemUI");
		}
	}
}
