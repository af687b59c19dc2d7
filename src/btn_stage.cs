/*
 * Stage button on the chapter map. Outside chapter 0, clicking the stage right after
 * xStage.getMaxStage() opens the skip-stage popup instead. Otherwise stage 1, or any stage whose
 * star value is 0 or more, is started. Chapter 0 and stages 1 to 3 of chapter 1 start with a
 * direct fade; the rest go through easy_main. onFadeComplete saves the chapter and stage to
 * PlayerPrefs and loads the Stage scene.
 */
using UnityEngine;
using System.Collections;

public class btn_stage : xUIButton
{
	public GameObject lock_icon;
	
	public static Object temp = null;
	void onClick ()
	{
		if(xStage.cur_chapter > 0 && nStageIndex == (xStage.getMaxStage() + 1))
		{
			skip_main.push_index = nStageIndex;
			Instantiate(Resources.Load("_prefabs/_ui/UI_skip_stage"));
			
			return;
		}

		if(xStage.getStageStar(xStage.cur_chapter, nStageIndex) >= 0f || nStageIndex == 1)
		{
			mode_main.nCurrentPlayedStageIndex = nStageIndex;
			
			if(xStage.cur_chapter == 0 || (xStage.cur_chapter == 1 && (nStageIndex == 1 || nStageIndex == 2 || nStageIndex == 3)))
			{
				xStage.bEasyMode = false;
				eff_fade._setFade(true, gameObject);
			}
			else
			{
				easy_main.create();
			}
		}
    }
    
    public int nStageIndex;
    
    public void onFadeComplete()
    {
		select_character.main_bird = bird_select.main_bird;
		
		PlayerPrefs.SetInt("chapter", xStage.cur_chapter);
		PlayerPrefs.SetInt("stage", nStageIndex);
		
		Application.LoadLevel("Stage");
		xStage.nRetryCount = 0;
	}
	
	public void onSkipStage()
	{
		StartCoroutine(hide_lock());
	}
	
	IEnumerator hide_lock()
	{
		while(true)
		{
			if(xMaster.GetAlphaDirect(lock_icon.gameObject) < 0.05f)
			{
				break;
			}
			
			// Lowers alpha by 1 per second and stops once it is below 0.05, so from full opacity
			// the fade takes about 0.95 seconds.
			xMaster.AddAlphaDirect(lock_icon.gameObject, -1.0f * Time.deltaTime);
			
			yield return null;
		}
	}
	
}
