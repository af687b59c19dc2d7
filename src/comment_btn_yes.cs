/*
 * Accept button that closes the popup, saves bComment as 1, opens the app market, hides the banner
 * and plays a click.
 */
using UnityEngine;

public class comment_btn_yes : xUIButton {

	void onClick () {
		comment_main.setShowFlip();
		PlayerPrefs.SetInt("bComment", 1);
		xData.OpenUrlAppMarket();
		Prime31.AdMobAndroid.hideBanner(true);
		
		xMusic.me.PlaySound(mode_main.me.s_button);
	}
}
