using UnityEngine;

public class config_btn_exit : xUIButton {

	/// <summary>
	/// Resets the panel's shared counter, then sets the slide-out state, hides the banner and plays
	/// the click.
	/// </summary>
	void onClick(){
		config_main.setShowFlip();
		config_main.counter = 0;
		config_main.state = config_State._out;
		Prime31.AdMobAndroid.hideBanner(true);
		xMusic.me.PlaySound(mode_main.me.s_button);
	}
}
