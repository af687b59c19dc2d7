/*
 * Selects one of three birds by bird_index. Bird 1, or a bird whose isMyBird flag is 1, becomes
 * bird_select.main_bird, starts animating and is saved under main_bird. Bird 0 or 2, when not
 * owned, opens the character shop on page 0 or 1 instead. Every click also updates the price panel
 * and plays that bird's sound.
 */
using UnityEngine;

public class btn_sel_char : xUIButton
{
	void Start ()
	{
	}
	
	public GameObject bird_spr;
	
    public int bird_index = 1;
    void onClick ()
    {
		vip_bird_price_panel.setMode(bird_index);
		
		int isOwned = PlayerPrefs.GetInt("isMyBird"+bird_index, 0);
		if(isOwned == 1 || bird_index == 1)
		{
			bird_select.main_bird = bird_index;
			bird_spr.GetComponent<tk2dSpriteAnimator>().Play();
			
			PlayerPrefs.SetInt("main_bird", bird_select.main_bird);
		}
		else
		{
			if(bird_index == 0)
			{
				Instantiate(Resources.Load("_prefabs/_ui/UI_shop_char"));
				shop_char_main.setShow(0);
			}
			else if(bird_index == 2)
			{
				Instantiate(Resources.Load("_prefabs/_ui/UI_shop_char"));
				shop_char_main.setShow(1);
			}
		}
		
		switch(bird_index)
		{
			case 0:
				xMusic.me.PlaySound(mode_main.me.s_bird1);
				break;
			
			case 1:
				xMusic.me.PlaySound(mode_main.me.s_bird2);
				break;
				
			case 2:
				xMusic.me.PlaySound(mode_main.me.s_bird3);
				break;
		}
		
		// Uses the same usable-bird test as above. Only then is the best unlimited-mode score
		// reloaded and shown.
		if(bird_index == 1 || (bird_index != 1 && isOwned != 0))
		{
			if(GameObject.Find("xScore_unlimit") != null && GameObject.Find("xScore_unlimit").GetComponent<xScore>() != null)
			{
				xStage.loadUnlimitScoreBest();
				GameObject.Find("xScore_unlimit").GetComponent<xScore>().setScore(xStage.nUnlimitScoreBestAll);
			}
		}
	}
}
