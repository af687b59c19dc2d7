/*
 * Sets the phone's answers and checks that the old and new native bridges report the same seven
 * values, both with those answers and with none. It then records every Java call made by the
 * dialog, toast, activity-indicator and notification helpers, and checks that a dialog click
 * reaches its callback.
 */
using UnityEngine;
using Xunit;
using N = SelreTix.DRARIRANativeUtil;

public class J05_NativeBridge
{
	/// <summary>
	/// Both helpers join the same seven queries with spaces, so an empty value shows up as a double
	/// space.
	/// </summary>
	static string Old() { return string.Join(" ", DRARIRANativeUtil.GetSystemLanguage(), DRARIRANativeUtil.GetSystemCountry(), DRARIRANativeUtil.GetCountryCode(), DRARIRANativeUtil.GetSimCountryCode(), DRARIRANativeUtil.GetNetCountryCode(), DRARIRANativeUtil.GetPhoneNumber(), DRARIRANativeUtil.GetSDKVersion()); }
	static string New() { return string.Join(" ", N.GetSystemLanguage(), N.GetSystemCountry(), N.GetCountryCode(), N.GetSimCountryCode(), N.GetNetCountryCode(), N.GetPhoneNumber(), N.GetSDKVersion()); }

	[Fact]
	public void J05_both_bridges_ask_the_phone_and_fall_back()
	{
		Scenes.Setup("ko_kr");
		GameObject util = StartHost.NativeUtil();
		var a = AndroidJavaObject.answers;
		a["GetSystemCountry"] = "kor"; a["GetSimCountryCode"] = ""; a["GetNetCountryCode"] = "kr"; a["GetPhoneNumber"] = "0101"; a["GetSDKVersion"] = 21;
		// Language and country come back upper-cased. The empty SIM code falls back to "US", while
		// the other answers pass through.
		Assert.Equal("KO_KR KOR KR US KR 0101 21", Old());
		Assert.Equal(Old(), New());
		a.Clear();   // the phone answers nothing
		// With no answers at all, each value takes its fallback: EN_US, USA and US codes, an empty
		// phone number and SDK 0.
		Assert.Equal("EN_US USA US US US  0", Old());
		Assert.Equal(Old(), New());

		AndroidJavaObject.calls.Clear();
		int answer = -1;
		DRARIRANativeUtil.SetAlarm();
		N.ShowDialog("t", "m", "yes", "no", n => answer = n);
		// The click message carries "2", which reaches the dialog's callback as the number 2 and
		// also records a HideDialog call.
		util.SendMessage("OnClick", "2");
		N.ShowToast("hi");
		N.StartActivityIndicator();
		N.StartActivityIndicator("wait");
		N.StopActivityIndicator();
		N.ScheduleLocalNotification(1, "i", "t", "m", 9, 60);
		N.ScheduleLocalNotification(2, "i", "t", "m", 0, 60, true);
		Assert.Equal(2, answer);
		// Substring(18) removes the same 18-character prefix from every recorded call. The first
		// notification's 60 is recorded as 86400, while the second, with 0 and true, keeps 60.
		Assert.Equal(new[] { "SetAlarm()", "ShowDialog(t, m, yes, no, )", "HideDialog()", "ShowToast(hi)", "StartActivityIndicator()",
			"StartActivityIndicator(wait)", "StopActivityIndicator()", "ScheduleLocalNotification(1, i, t, m, 9, 86400, False)",
			"ScheduleLocalNotification(2, i, t, m, 0, 60, True)" }, StartHost.Java.ConvertAll(c => c.Substring(18)));
		Assert.Empty(Engine.Errors);
	}
}
