/*
 * Result-screen button that restarts the current stage and hides the ad banner.
 */
using UnityEngine;
using Prime31;

public class res_btn_retry : xUIButton {
	
	
	void onClick()
	{
			xStage.Restart();
		
			AdMobAndroid.hideBanner( true );

	}
}
