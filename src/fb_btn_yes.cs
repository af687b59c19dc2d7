/*
 * Yes button that flips the fb_main popup and hides the banner.
 */
using UnityEngine;

public class fb_btn_yes : xUIButton {

	void onClick () {
		fb_main.setShowFlip();
		
		Prime31.AdMobAndroid.hideBanner(true);
		
		xMusic.me.PlaySound(mode_main.me.s_button);
	}
}
