/*
 * Shows the result popup for an unlimited run. Start records the score from item_1.count and saves
 * it as the bird's best when it beats it. It then submits the highest of the five stored bests to
 * EvvoniaManager and starts the slide-in. waitRefreshScoreObject counts the shown score up with a
 * click per step and pops the new-score badge. Update slides the panel and the button pair chosen
 * by bNewScore.
 */
using UnityEngine;
using System.Collections;

public class unlimit_res_main : MonoBehaviour {
	public static bool bShow = false;

	public GameObject fade;
	public GameObject back;
	public GameObject nor_rank;
	public GameObject nor_retry;
	public GameObject new_retry;
	public GameObject new_fb;
	public GameObject score_now;
	public GameObject score_best;
	public static float counter;
	public static unlimit_res_State state;
	public GameObject new_score;
	GameObject score_bar;

	public static void create()
	{
		Instantiate(Resources.Load("_prefabs/_ui/Unlimit_popup_res"));
	}
	
	public static void setShowFlip() {
		if(bShow)
		{
			state = unlimit_res_State._out;
		}
		else
		{
			state = unlimit_res_State._in;
		}
	}
	
	/// <summary>
	/// Unlike setShowFlip, these set state without checking bShow, and neither resets counter; it
	/// is zero only because each animation zeroes it when it ends.
	/// </summary>
	public static void setShow() {
		state = unlimit_res_State._in;
	}
	
	public static void setHide() {
		state = unlimit_res_State._out;
	}


	// Use this for initialization
	void Start () {
		score_bar = GameObject.Find("UI_score");
		if(score_bar == null)
		{
			// An empty UI_score object keeps the later setPosYw and Move calls from failing when
			// the bar is absent.
			score_bar = new GameObject("UI_score");
		}
		
		xMaster.setPosX(this.gameObject, Camera.main.gameObject.transform.position.x);
		// Static state may be left over from an earlier popup, so it is reset before setShow
		// starts a fresh slide-in.
		counter = 0.0f;
		state = unlimit_res_State._wait;
		bShow = false;
		setShow();

		xStage.nUnlimitScore = item_1.count;
		// nBirdIndex % 10 turns, for example, 12 into 2 before it is mapped to a slot.
		if(xStage.nUnlimitScore > xStage.nUnlimitScoreBest[xStage.getBirdIndexFromBirdType(Bird.nBirdIndex % 10)])
		{
			xStage.loadUnlimitScoreBest();
			xStage.saveUnlimitScoreBest(xStage.getBirdIndexFromBirdType(Bird.nBirdIndex % 10), xStage.nUnlimitScore);
		}
		else
		{
		}

		// Starting at 0 ignores negative bests, so all-zero slots give 0. The array needs at least
		// five entries.
		int best_score_tmp = 0;
		for(int i = 0; i < 5; i++)
		{
			if(xStage.nUnlimitScoreBest[i] > best_score_tmp)
			{
				best_score_tmp = xStage.nUnlimitScoreBest[i];
			}
		}

		EvvoniaManager.SetScore(best_score_tmp);

		if(xStage.nUnlimitScore > best_score_tmp)
		{
			bNewScore = true;
		}
		else
		{
			bNewScore = false;
		}

		score_now = GameObject.Find("ui_score_now");
		score_best = GameObject.Find("ui_score_best");
		
		StartCoroutine(waitRefreshScoreObject());
		
		// Parented last so the popup follows the camera; Unity's parent setter keeps the world
		// position.
		this.transform.parent = Camera.main.gameObject.transform;
	}
	
	public static bool bNewScore;
	
	IEnumerator waitRefreshScoreObject() {

		yield return new WaitForSeconds(0.2f);
		
		if(score_now.GetComponent<xScore>() != null)
		{	
			score_now.GetComponent<xScore>().setScore(0);
		}
		
		if(score_best.GetComponent<xScore>() != null)
		{	
			score_best.GetComponent<xScore>().setScore(xStage.nUnlimitScoreBestAll);
		}
		
		if(xStage.nUnlimitScore > 0)
		{	
			int prevNum = 0;
			float scounter = 0.0f;
			float sscore = 0.0f;
			while(true)
			{
				// The speed factor falls from 1.4 at sscore 0 to 0.5 at sscore 9, and from 10 on
				// scounter grows 0.5 per second.
				scounter += Time.deltaTime * (0.5f + (sscore < 10.0f ? (9.0f - sscore) * 0.1f : 0.0f));
				
				if(scounter < 1.0f)
				{
					sscore = xMath.RangePerTension( 0.0f, xStage.nUnlimitScore, 1,scounter, 0.8f);
					
					// Capped one below the target, so the final value and its click appear only
					// after the 0.25 s pause below.
					if(sscore >= xStage.nUnlimitScore) { 
						sscore = xStage.nUnlimitScore - 1;}
					
					score_now.GetComponent<xScore>().setScore((int)sscore);
					
					if(prevNum != (int)sscore)
					{
						prevNum = (int)sscore;
						xMusic.me.PlaySound(xStage.me.s_score);
					}
				}
				else
				{
					yield return new WaitForSeconds(0.25f);
					score_now.GetComponent<xScore>().setScore (xStage.nUnlimitScore);
					prevNum = (int)sscore;
					xMusic.me.PlaySound(xStage.me.s_score);
					
					if(bNewScore)
					{
						score_best.GetComponent<xScore>().setScore(xStage.nUnlimitScore);
						
						// The badge grows for 0.2 s, as scounter rises 5 per second, and then
						// snaps to scale 0.5.
						float size = 0; scounter = 0.0f;
						while(true)
						{
							scounter += Time.deltaTime*5.0f;
							if(scounter < 1.0f)
							{
								size = xMath.RangePerDef(1,scounter)*0.55f;
								xMaster.SetScale(new_score.gameObject,size,size,1);
							}
							else
							{
								xMaster.SetScale(new_score.gameObject,0.5f,0.5f,1);
								break;
							}
							yield return null;
						}
					}
					break;
				}
				yield return null;
			}
		}

	}
	
	void Update () {
		switch(state)
		{
		case unlimit_res_State._wait:
			break;
		case unlimit_res_State._in:
			counter += (Time.deltaTime + Time.smoothDeltaTime) * 2.0f;
			if(counter < 1.0f)
			{		
				// As the factor goes from 0 to 1, score_bar rises from y 2.30 to 4.30 and back
				// climbs from ten units below the camera to camera level.
				xMaster.setPosYw(score_bar.gameObject, 2.30f + 2.0f * xMath.RangePerDef(1,counter));
				xMaster.setPosYw(back.gameObject, (Camera.main.transform.position.y - 10.0f)+ 10.0f * xMath.RangePerDef(1,counter));
				if(bNewScore)
				{
					xMaster.setPosX(new_retry.gameObject, -2.5f + 2.5f * xMath.RangePerDef(1,counter));
					xMaster.setPosX(new_fb.gameObject, 2.5f - 2.5f * xMath.RangePerDef(1,counter));
				}
				else
				{
					xMaster.setPosX(nor_rank.gameObject, -2.5f + 2.5f * xMath.RangePerDef(1,counter));
					xMaster.setPosX(nor_retry.gameObject, 2.5f - 2.5f * xMath.RangePerDef(1,counter));
				}
			}
			else
			{
				xMaster.setPosYw(back.gameObject, Camera.main.transform.position.y);
				
				if(bNewScore)
				{
					xMaster.setPosX(new_retry.gameObject, 0.0f);
					xMaster.setPosX(new_fb.gameObject, 0.0f);
				}
				else
				{
					xMaster.setPosX(nor_retry.gameObject, 0.0f);
					xMaster.setPosX(nor_rank.gameObject, 0.0f);
				}
				state = unlimit_res_State._wait;
				bShow = true;
				counter = 0.0f;
			}
			break;
		case unlimit_res_State._out:
			counter += (Time.deltaTime + Time.smoothDeltaTime) * 2.0f;
			if(counter < 1.0f)
			{
				// The step (1 - counter) × 0.4 is applied every frame, so the bar's total shift
				// depends on the frame count.
				xMaster.Move(score_bar.gameObject, 0.0f, (1.0f - counter)*0.4f, 0.0f);
				xMaster.setPosYw(back.gameObject, Camera.main.transform.position.y + 10.0f * xMath.RangePerDef(1,counter));
				// With a new score, the new pair slides out to ∓2.5 while the normal pair slides
				// in to 0. Otherwise the buttons stay put.
				if(bNewScore)
				{
					xMaster.setPosX(new_retry.gameObject, -2.5f * xMath.RangePerDef(1,counter));
					xMaster.setPosX(new_fb.gameObject, 2.5f * xMath.RangePerDef(1,counter));
					xMaster.setPosX(nor_rank.gameObject, -2.5f + 2.5f * xMath.RangePerDef(1,counter));
					xMaster.setPosX(nor_retry.gameObject, 2.5f - 2.5f * xMath.RangePerDef(1,counter));
				}
				else
				{

				}
			}
			else
			{
				xMaster.setPosYw(back.gameObject, Camera.main.transform.position.y + 10.0f);
				if(bNewScore)
				{
					xMaster.setPosX(new_retry.gameObject, -2.5f);
					xMaster.setPosX(new_fb.gameObject, 2.5f);
					xMaster.setPosX(nor_retry.gameObject, 0.0f);
					xMaster.setPosX(nor_rank.gameObject, 0.0f);
				}
				else
				{

				}
				// The object is not destroyed here; the panel stays parked ten units above the
				// camera.
				state = unlimit_res_State._wait;
				counter = 0.0f;
			}
			break;
		}
	}
}
