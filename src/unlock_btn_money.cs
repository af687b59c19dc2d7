/*
 * Coin purchase button for the chapter unlock popup. When the coin total covers
 * BUY_COIN_OPENCHEPTER, it deducts that cost and runs GoPurchase. GoPurchase marks the chapter
 * owned, advances xStage.cur_chapter, refreshes the chapter UI, closes unlock_main and swaps the
 * visible chapter scenery.
 */
using UnityEngine;
using System.Collections;

public class unlock_btn_money : xUIButton
{
	public GameObject bird_b,bird_s;
	private void onClick() {
		// With too few coins nothing is bought, though the click sound still plays.
		if( xStage.getCoin() >= xData.BUY_COIN_OPENCHEPTER) {
			xStage.addCoin(-1*xData.BUY_COIN_OPENCHEPTER);
			StartCoroutine(GoPurchase());
		}
		xMusic.me.PlaySound(mode_main.me.s_button);
	}
	
	private void BuyResult(bool _b) {
		if(_b) {
			StartCoroutine(GoPurchase());
		} else {
		}
	}
	
	

	IEnumerator GoPurchase () {
		bool	bOK = true;
		
		if( bOK) {
			// Analytics are reported only the first time a chapter index is marked owned, with the
			// index shifted by one.
			if(PlayerPrefs.GetInt("chapter_own" + xStage.cur_chapter, 0) == 0) {
				NBGSADBrix.BuyChapter(true,xStage.cur_chapter+1);
			}
			
			Instantiate(Resources.Load("_prefabs/_ui/UI_popup_purchase_complete"));
			complete_main.state = complete_State._in;
			PlayerPrefs.SetInt("chapter_own" + xStage.cur_chapter, 1);
			xStage.cur_chapter++;	//. 얘가 확인 버튼 누르기 전에 현재 오픈 상태를 보여주고 있으니 수정해준다
			for (int i = 0 ; i < 8 ; i++) {
				btn_chap.me.chap_num[i].GetComponent<xScore>().setScore(xStage.cur_chapter);
			}
			foreach( GameObject star in btn_chap.me.stars) {
				star.GetComponent<ui_stage_stars>().initMain();
			}
			unlock_main.setShowFlip();
			
			if( !xStage.bDebug) {
				// Steps back one chapter to reach the old chapter's objects by name, then steps
				// forward again. For example, buying from chapter 0 disables leafManager0, lifts
				// chap0 by 100, enables leafManager1 and lowers chap1 by 100.
				xStage.cur_chapter--;
				GameObject.Find("leafManager" + xStage.cur_chapter).GetComponent<leaf_Manager>().enabled = false;
				GameObject curr_back = GameObject.Find("chap" + xStage.cur_chapter);
				if(curr_back != null)
					curr_back.transform.Translate(0,100,0);
				xStage.cur_chapter++;
				GameObject.Find("leafManager" + xStage.cur_chapter).GetComponent<leaf_Manager>().enabled = true;
			
				GameObject next_back = GameObject.Find("chap" + xStage.cur_chapter);
				if(next_back != null)
					next_back.transform.Translate(0,-100,0);
			}
			
			if( xStage.cur_chapter == 1) {
				GameObject.Find("btn_chap_prev").transform.Translate(0,1111,0);
				xMaster.setPosX(bird_b.gameObject, -1.6f);
				xMaster.setPosX(bird_s.gameObject, 1.6f);
			} else if( xStage.cur_chapter >= xStage.CHAPTER_MAX) {
				GameObject.Find("btn_chap_next").transform.Translate(0,-1111,0);
			}
			xStage.checkShowNewChapterIcon();
		}
		yield return null;
	}
}
