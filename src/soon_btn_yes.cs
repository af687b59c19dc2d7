/*
 * Button that flips soon_main, calls hideBanner(true) and plays the click sound.
 */
using UnityEngine;

public class soon_btn_yes : xUIButton
{
	private void onClick() {
		soon_main.setShowFlip();
		Prime31.AdMobAndroid.hideBanner(true);
		xMusic.me.PlaySound(mode_main.me.s_button);
	}
}
