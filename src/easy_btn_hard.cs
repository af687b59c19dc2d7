/*
 * Flips the popup, clears easy mode and fades, with no coin cost; onFadeComplete saves chapter and
 * stage and loads "Stage".
 */
using UnityEngine;


public class easy_btn_hard : xUIButton
{
	
	
	
	void onClick() {
		easy_main.setShowFlip();
		xStage.bEasyMode = false;
		eff_fade._setFade(true, base.gameObject, 1);
	}
	public void onFadeComplete(){
		select_character.main_bird = bird_select.main_bird;
		PlayerPrefs.SetInt("chapter", xStage.cur_chapter);
		PlayerPrefs.SetInt("stage", mode_main.nCurrentPlayedStageIndex);
		Application.LoadLevel("Stage");
		xStage.nRetryCount = 0;
	}
}
