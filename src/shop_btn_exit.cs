using UnityEngine;

public class shop_btn_exit : xUIButton {

	/// <summary>
	/// Resets the shop's shared counter before setting the slide-out state, then hides the banner
	/// and plays the click.
	/// </summary>
	void onClick(){
		shop_main.counter = 0;
		shop_main.state = shop_State._out;
		Prime31.AdMobAndroid.hideBanner(true);
		xMusic.me.PlaySound(mode_main.me.s_button);
	}
}
