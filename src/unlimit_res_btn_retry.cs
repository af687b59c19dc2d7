/*
 * Retry button for the unlimited-mode result. A press while select is hidden swaps the result
 * popup for character select; a press while select is shown starts a run. Unowned birds 0 and 2
 * cost 2 and 3 coins, and the shop opens instead when coins are short; owned birds and other birds
 * start free. Starting sets the unlimited-mode flags and begins a fade, and onFadeComplete holds
 * the step that loads Stage.
 */
using UnityEngine;

public class unlimit_res_btn_retry : xUIButton {

	void onClick() {
		if(!select_main.bShow) {
			unlimit_res_main.setHide();
			select_main.setShow();
		} else {
			Prime31.AdMobAndroid.hideBanner(true);
			
			// rooster check the availability
			int main_bird = select_character.main_bird;
			
			if(main_bird == 0 || // rooster 
			   main_bird == 2) { // penguin
				// The key defaults to 0 when unset, so a bird with no saved key counts as not
				// owned. For example, with 2 coins bird 0 is paid for and coins drop to 0, while
				// with 1 coin the shop opens.
				if(PlayerPrefs.GetInt("isMyBird" + main_bird, 0) == 0) {  // 0 : not my bird
					if(main_bird == 0) {
						if(xStage.coin >= 2) {
						xMusic.me.PlaySound(xStage.me.s_cp_buy);
						xStage.addCoin(-(2));
							xStage.bUnlimitMode = true;
							xStage.nRetryCount++;
							xStage.isRetry = true;
							eff_fade._setFade(true, this.gameObject);
						} else {
							GameObject tmp = (GameObject)Instantiate(Resources.Load("_prefabs/_ui/UI_shop"));
							shop_main.counter = 0.0f;
							shop_main.state = shop_State._in;
							xMusic.me.PlaySound(mode_main.me.s_button);
						}		
					}
					if(main_bird == 2) {
						if(xStage.coin >= 3) {
						xMusic.me.PlaySound(xStage.me.s_cp_buy);
						xStage.addCoin(-(3));
							xStage.bUnlimitMode = true;
							xStage.nRetryCount++;
							xStage.isRetry = true;
							eff_fade._setFade(true, this.gameObject);
						} else {
							Instantiate(Resources.Load("_prefabs/_ui/UI_shop"));
							shop_main.counter = 0.0f;
							shop_main.state = shop_State._in;
							xMusic.me.PlaySound(mode_main.me.s_button);
						}
					}
				}else {
					xStage.bUnlimitMode = true;
					xStage.nRetryCount++;
					xStage.isRetry = true;
					eff_fade._setFade(true, this.gameObject);
				}
			} else {
				xStage.bUnlimitMode = true;
				xStage.nRetryCount++;
				xStage.isRetry = true;
				eff_fade._setFade(true, this.gameObject);
			}
		}
	}
	
	public void onFadeComplete() {
		xStage.cur_chapter = xStage.cur_chapter_prev;
		PlayerPrefs.SetInt("chapter", xStage.cur_chapter);
		Application.LoadLevel("Stage");
		// This is an ordinary statement after LoadLevel, so it still runs in this call.
		xStage.nRetryCount = 0;
	}

}
