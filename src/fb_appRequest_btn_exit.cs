/*
 * Close button that flips the fb_appRequest popup and hides the banner.
 */
using UnityEngine;

public class fb_appRequest_btn_exit : xUIButton {

	void onClick () {
		fb_appRequest_main.setShowFlip();
		
		Prime31.AdMobAndroid.hideBanner(true);
		
		xMusic.me.PlaySound(mode_main.me.s_button);
	}
}
