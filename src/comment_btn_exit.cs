/*
 * Close button that flips the comment popup, hides the banner and plays a click.
 */
using UnityEngine;

public class comment_btn_exit : xUIButton {

	void onClick () {
		comment_main.setShowFlip();
		
		Prime31.AdMobAndroid.hideBanner(true);
		
		xMusic.me.PlaySound(mode_main.me.s_button);
	}
}
