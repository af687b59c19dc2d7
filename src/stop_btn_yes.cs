/*
 * Leaves the stage: plays the go-to-main sound, hides the AdMob banner, waits half a second and
 * loads the Main scene.
 */
using UnityEngine;
using System.Collections;

public class stop_btn_yes : xUIButton
{
	void onClick()
	{
		xMusic.me.PlaySound(xStage.me.s_goto_main);
		
		StartCoroutine(Exit());
	}
	
	IEnumerator Exit()
	{
		Prime31.AdMobAndroid.hideBanner(true);
		yield return new WaitForSeconds(0.5f);
		
		Application.LoadLevel("Main");
	}
}
