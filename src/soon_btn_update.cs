/*
 * Button that flips soon_main, opens the Android market page and plays the click sound.
 */
using UnityEngine;

public class soon_btn_update : xUIButton
{
	private void onClick() {
		soon_main.setShowFlip();
		xData.OpenUrlAppMarket();
		Prime31.AdMobAndroid.hideBanner(true);
		xMusic.me.PlaySound(mode_main.me.s_button);
	}
}
