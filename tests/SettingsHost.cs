// Shared setup for the settings and service jobs (J16-J21, J70): the menu (MenuHost) with settings and Google Play
// statics as after a launch (signed out), the settings popup opened on saved volumes, and what it shows.
using GooglePlayGames;
using UnityEngine;
using static MenuHost;

static class SettingsHost
{
	public const string Popup = "UI_popup_config(Clone)";

	/// <summary>The menu on prefs, signed out; with config, saved volumes set and btn_config clicked (popup slid in).</summary>
	public static void OpenMenu(string prefs, bool config = true, float volMusic = 1, float volEffect = 1)
	{
		Clear();
		PlayGamesPlatform.achievementSteps.Clear(); PlayGamesPlatform.cloudData.Clear(); PlayGamesPlatform.achievementsUIShownCount = 0;
		exit_game.bShow = false; exit_game.state = exit_State._wait;
		Open(prefs);
		if (!config) return;
		PlayerPrefs.SetFloat("volMusic", volMusic); PlayerPrefs.SetFloat("volEffect", volEffect);
		Click("btn_config");
	}

	/// <summary>The statics these jobs change, as a launch leaves them: signed out, no settings shown, effects on, full volumes.</summary>
	public static void Clear()
	{
		PlayGamesPlatform.SignOut(); PlayGamesPlatform.failSignIn = false;
		config_main.bShow = false; config_main.state = config_State._wait; config_main.bEffect = true;
		xMusic.vol_effect = xMusic.vol_music = 1;
	}

	/// <summary>A drag on the named gauge at the screen x for volume v (press, one held frame, release).</summary>
	public static void Drag(string gauge, float v)
	{
		Engine.SetMousePosition(new Vector3(Screen.width * (0.39f + 0.31f * v), 320, 0));
		Engine.Press(G(gauge)); Engine.Step(2); Engine.Release(); Engine.Step();
	}

	public static float Clip(string gauge) { return G(gauge).GetComponent<tk2dClippedSprite>().ClipRect.width; }
	/// <summary>True when the check button's "off" mark is in view (not moved up by 1000).</summary>
	public static bool OffShown(string check) { return G(Popup + "/back/" + check + "/off").transform.localPosition.y < 100; }
	public static AudioSource Audio(string name) { return G(name).GetComponent<AudioSource>(); }
}

/// <summary>Base of these jobs' tests: after each, the statics it changed are cleared, so later tests start as after a launch.</summary>
public abstract class SettingsTest : System.IDisposable
{
	public void Dispose() { SettingsHost.Clear(); }
}
