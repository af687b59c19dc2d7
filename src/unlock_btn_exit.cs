/*
 * Button that flips unlock_main, which closes the popup while it is shown, and calls
 * hideBanner(true).
 */
using UnityEngine;

public class unlock_btn_exit : xUIButton
{
	private void onClick() {
		unlock_main.setShowFlip();
		Prime31.AdMobAndroid.hideBanner(true);
	}
	
}
