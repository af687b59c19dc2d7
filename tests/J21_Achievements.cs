/*
 * Checks the achievements button across a failed sign-in, a successful one and an already
 * signed-in state. It watches the spinner object, the platform's sign-in flag, the reported
 * achievement steps and how often the achievements UI was shown.
 */
using GooglePlayGames;
using System.Linq;
using UnityEngine;
using Xunit;
using static MenuHost;
using static SettingsHost;

public class J21_Achievements : SettingsTest
{
	[Fact]
	public void J21_achievements_button_signs_in_and_shows_them_a_failed_sign_in_stops_the_spinner()
	{
		OpenMenu("coin=3 ach_DeadCount=12 ach_ChapterClear=2", false);
		PlayGamesPlatform.failSignIn = true;
		Click("btn_gpc");
		// Single also fails the test if more than one spinner object exists.
		GameObject spinner = Engine.SceneObjects.Single(g => g.name == "IndicatorBG(Clone)");
		Assert.False(spinner.activeSelf);
		Assert.False(Handheld.activityIndicatorShown);
		Assert.False(PlayGamesPlatform.IsAuthenticated);
		Assert.Empty(PlayGamesPlatform.achievementSteps);
		Assert.Equal(0, PlayGamesPlatform.achievementsUIShownCount);

		PlayGamesPlatform.failSignIn = false;
		// Moving the spinner away lets the next assert tell whether this click placed it again.
		spinner.transform.position = new Vector3(9, 9, 0);
		Click("btn_gpc");
		Assert.Equal(Vector3.zero, spinner.transform.position);	// was put up over the camera's view again
		Assert.False(spinner.activeSelf);
		Assert.False(Handheld.activityIndicatorShown);
		Assert.True(PlayGamesPlatform.IsAuthenticated);
		Assert.Equal(12, PlayGamesPlatform.achievementSteps["YOUR_ACHIEVEMENT_ID_DEAD_COUNT"]);
		Assert.Equal(2, PlayGamesPlatform.achievementSteps["YOUR_ACHIEVEMENT_ID_CHAPTER_CLEAR"]);
		// The steps mirror the seeded ach_ counts. The flap count was not seeded and is reported
		// as 0.
		Assert.Equal(0, PlayGamesPlatform.achievementSteps["YOUR_ACHIEVEMENT_ID_FLAP_COUNT"]);
		Assert.Equal(1, PlayGamesPlatform.achievementsUIShownCount);

		spinner.transform.position = new Vector3(9, 9, 0);	// signed in: shown at once, no spinner
		Click("btn_gpc");
		Assert.Equal(2, PlayGamesPlatform.achievementsUIShownCount);
		Assert.Equal(9, spinner.transform.position.x);
		Assert.Empty(Engine.Errors);
	}
}
