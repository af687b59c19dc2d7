/*
 * OK button that flips the reward popup, saves bFBLike as 1, adds 5 coins and hides the banner.
 */
using UnityEngine;

public class fb_reward_btn_ok : xUIButton {

	void onClick () {
		fb_reward_main.setShowFlip();
		UnityEngine.PlayerPrefs.SetInt("bFBLike", 1);
		xStage.addCoin(5);
		
		Prime31.AdMobAndroid.hideBanner(true);
		
		xMusic.me.PlaySound(mode_main.me.s_button);
	}
}
