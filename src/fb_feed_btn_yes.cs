/*
 * Yes button whose click flips the fb_feed popup, hides the banner and plays a click.
 */
using UnityEngine;

public class fb_feed_btn_yes : xUIButton {

	void Awake() {
		Destroy(this.gameObject);
	}

	void onClick () {
		fb_feed_main.setShowFlip();
		
		Prime31.AdMobAndroid.hideBanner(true);
		
		xMusic.me.PlaySound(mode_main.me.s_button);
	}
}
