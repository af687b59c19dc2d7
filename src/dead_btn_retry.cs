/*
 * Handles retry on the death screen. It hides the banner and ignores the press while
 * select_main.bDownComplete is false outside chapter 0. Once dead_main.bOK is set, bird 0 or 2
 * without its "isMyBird" flag costs 2 or 3 coins per retry, or opens the shop if coins are short.
 * Any other bird retries free.
 */
using UnityEngine;

public class dead_btn_retry : xUIButton
{
	void onClick() {

		Prime31.AdMobAndroid.hideBanner (true);

		// 게임 로딩이 완료되기 전에 reTry를 눌러 버릴 경우 문제가 생김.
		if (select_main.bDownComplete == false && xStage.cur_chapter != 0)
		{
			return;
		}

		if(dead_main.bOK == true) {

			// 기회 만들어 주기.
			int bird = select_character.main_bird;

			// The ownership key appends the bird index, e.g. "isMyBird2".
			if((bird == 0 || bird == 2) && PlayerPrefs.GetInt("isMyBird" + bird, 0) == 0)
			{
				if(bird==0)
				{
					if(xStage.coin >= 2)
					{
						xMusic.me.PlaySound (xStage.me.s_cp_buy);

						xStage.addCoin(-2);


						// dead_main's counter is zeroed before Retry so its next animation starts
						// from 0.
						dead_main.counter = 0.0f;
						xStage.Retry();
						
					}
					else{
						Instantiate(Resources.Load("_prefabs/_ui/UI_shop"));
						shop_main.counter = 0.0f;
						shop_main.state = shop_State._in;
						
						
						
						xMusic.me.PlaySound( mode_main.me.s_button );
					}
				}
				if(bird == 2)
				{
					if(xStage.coin >= 3)
					{
						xMusic.me.PlaySound (xStage.me.s_cp_buy);
						
						xStage.addCoin(-3);
						dead_main.counter = 0.0f;
						xStage.Retry();
						
					}
					else{
						Instantiate(Resources.Load("_prefabs/_ui/UI_shop"));
						shop_main.counter = 0.0f;
						shop_main.state = shop_State._in;
						
						
						
						xMusic.me.PlaySound( mode_main.me.s_button );
					}
				}
				
			}
			else
			{
				// Free retry for owned birds and any bird other than 0 and 2.
				dead_main.counter = 0.0f;
				xStage.Retry();
			}
		}
	}
}
