/*
 * With at least one coin, flips the easy popup, sets easy mode, spends one coin and starts a fade.
 * With none, it opens the shop.
 */
using UnityEngine;


public class easy_btn_easy : xUIButton
{
	
	void onClick() {
		
		if(xStage.coin > 0){
			
			easy_main.setShowFlip();
			xStage.bEasyMode = true;
			eff_fade._setFade(true, base.gameObject, 1);
			xStage.addCoin(-1);
			if(mode_main.me != null && mode_main.me.s_button != null && xMusic.me != null)
				xMusic.me.PlaySound(mode_main.me.s_coin_buy);
		}
		else{
			Instantiate(Resources.Load("_prefabs/_ui/UI_shop"));
			shop_main.counter = 0.0f;
			shop_main.state = shop_State._in;
			if(mode_main.me != null && mode_main.me.s_button != null && xMusic.me != null)
				xMusic.me.PlaySound(mode_main.me.s_button);
		}
	}
	/// <summary>
	/// Copies the selected bird, saves chapter and the played stage index to PlayerPrefs, loads
	/// "Stage" and resets the retry count.
	/// </summary>
	public void onFadeComplete(){
		select_character.main_bird = bird_select.main_bird;
		PlayerPrefs.SetInt("chapter", xStage.cur_chapter);
		PlayerPrefs.SetInt("stage", mode_main.nCurrentPlayedStageIndex);
		Application.LoadLevel("Stage");
		xStage.nRetryCount = 0;
	}
}
