/*
 * The click sets the unlimited, non-easy flags and starts a fade. onFadeComplete copies the chosen
 * bird, loads Stage and clears the retry count.
 */
using UnityEngine;

public class unlimit_btn_start : xUIButton {

	void onClick() {
		xStage.bUnlimitMode = true;
		xStage.bEasyMode = false;
		eff_fade._setFade( true, gameObject );
	}
	
	public void onFadeComplete(){
		select_character.main_bird = bird_select.main_bird;
		Application.LoadLevel( "Stage" );
        xStage.nRetryCount = 0;
	}
}
