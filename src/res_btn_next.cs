/*
 * Result-screen button that hides the banner, loads the "Main" scene and stops the stage's audio
 * source when there is one.
 */
using UnityEngine;
using Prime31;

public class res_btn_next : xUIButton {
	
	
	void onClick()
	{
			AdMobAndroid.hideBanner( true );
			
			Application.LoadLevel("Main");

							
			if(xStage.me != null && xStage.me.GetComponent<AudioSource>() != null)
			{
				xStage.me.GetComponent<AudioSource>().Stop();
			}


	}
}
