/*
 * Checks that a login only happens for a tap released over the Evvonia icon, and that each manager
 * call reaches the Java side in order.
 */
using UnityEngine;
using Xunit;

public class J71_Evvonia
{
	[Fact]
	public void J71_icon_tap_logs_in_and_calls_reach_java()
	{
		Scenes.Setup("ko_KR");
		Engine.LoadLevelNow("EvvoniaLogo");
		GameObject icon = GameObject.Find("IconFarmvill");
		Engine.Press(icon);   // slides off the icon before the release: no login
		Engine.Step();
		// The icon is moved far away while pressed, so the release lands off it and must not log
		// in.
		icon.transform.position = new Vector3(-999, 0, 0);
		Engine.Release();
		Engine.Step();
		Assert.DoesNotContain("EvvoniaUnity.Access()", StartHost.Java);

		icon.transform.position = Vector3.zero;
		Engine.Click(icon);
		EvvoniaManager.SetScore(1234);
		EvvoniaManager.GetScore();
		EvvoniaManager.SetAchievement();
		EvvoniaManager.GetAchievement();
		EvvoniaManager.FBLogin();
		EvvoniaManager.FBFeed();
		EvvoniaManager.FBLogout();
		// Each logged call starts with "EvvoniaUnity.", 13 characters, which Substring(13) drops.
		// The whole log is compared in order, so the setup calls before Access() are pinned too,
		// and a press that slid off must add nothing at all.
		Assert.Equal(new[] { "SetFBAppId(YOUR_FACEBOOK_APP_ID)", "SetPermissions(public_profile, email)", "SetGCMAppId(YOUR_GCM_SENDER_ID)",
			"Initialize()", "Access()", "SetScore(1234)", "GetScore()", "SetAchievement(1, 1)", "GetAchievement()", "Login()", "FBFeedDialog()",
			"Logout()" }, StartHost.Java.ConvertAll(c => c.Substring(13)));
		Assert.Empty(Engine.Errors);
	}
}
