/*
 * Handles the checkpoint popup's unlock button. With at least 2 coins it spends them, closes the
 * popup, marks the current checkpoint bought and commits the temporary checkpoint positions. With
 * fewer coins it opens the shop instead.
 */
using UnityEngine;




public class cp_btn_unlock : xUIButton
{
	
	
	
	void onClick() {
		
		
		if(xStage.coin >= 2){

			DRARIRAGoogle.Add_Achievement(ACH_TYPE.UnlockCPCount, 1);

			xStage.nRetryCount = 0;
			
			cp_main.counter = 0.0f;
			cp_main.state = cp_State._out;
			BirdMove.state = bState.State_WAIT;
			
			xStage.addCoin(-2);
			
			// The visited checkpoint is clamped to at least 1 before it becomes the checked one.
			int c = xStage.cur_visited_cp;
			if(c < 1) c = 1;
			xStage.cur_checked_cp = c;

			// The temp_ values, 0 if never written, become the permanent cpcx/cpcy/cpbx/cpby keys.
			float cpcx = PlayerPrefs.GetFloat("temp_cpcx", 0.0f);
			float cpcy = PlayerPrefs.GetFloat("temp_cpcy", 0.0f);
			float cpbx = PlayerPrefs.GetFloat("temp_cpbx", 0.0f);
			float cpby = PlayerPrefs.GetFloat("temp_cpby", 0.0f);

			PlayerPrefs.SetFloat("cpcx", cpcx);
			PlayerPrefs.SetFloat("cpcy", cpcy);
			PlayerPrefs.SetFloat("cpbx", cpbx);
			PlayerPrefs.SetFloat("cpby", cpby);
			// Key example: chapter 3, stage 7, checkpoint 2 gives "cp03072".
			PlayerPrefs.SetInt( string.Format("cp{0:00}{1:00}{2:0}", 
			                                  xStage.cur_chapter, 
			                                  xStage.cur_stage, 
			                                  xStage.cur_checked_cp), 1 );
			
			CheckPoint.setState(xStage.cur_checked_cp, check_State.cp_buy);
			
			xMusic.me.PlaySound(xStage.me.s_cp_buy);
			
			

			
			// The current item count becomes the baseline for the next retry.
			item_1.count_retry_prev = item_1.count;
			
			xStage.saveTempCoinList();
			

		}else{
			Instantiate(Resources.Load("_prefabs/_ui/UI_shop"));
			shop_main.counter = 0.0f;
			shop_main.state = shop_State._in;
			
			
			
			xMusic.me.PlaySound( mode_main.me.s_button );
		}
	}
	
	
	
}
