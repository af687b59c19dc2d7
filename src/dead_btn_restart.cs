/*
 * Hides the ad banner and, once dead_main.bOK is set, starts dead_main's _out_rst_in transition.
 */
using UnityEngine;

public class dead_btn_restart : xUIButton
{
	void onClick() {
		
		
		{
			Prime31.AdMobAndroid.hideBanner (true);

			if(dead_main.bOK == true) {
				dead_main.counter = 0.0f;
				dead_main.state = dead_State._out_rst_in;
			}
		}
	}
}
