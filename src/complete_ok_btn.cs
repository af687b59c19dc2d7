/*
 * OK button that zeroes complete_main's counter and sets _out to close the popup, then hides the
 * banner.
 */
using UnityEngine;

public class complete_ok_btn : xUIButton {

	void onClick () {
		complete_main.counter = 0.0f;
		complete_main.state = complete_State._out;
		
		Prime31.AdMobAndroid.hideBanner(true);
		
		xMusic.me.PlaySound(mode_main.me.s_button);
	}
}
