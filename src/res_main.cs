/*
 * Runs the stage-clear result popup. Update slides it down by 10 units in _in and back up in _out.
 * When the slide-in completes, setResPopup_Numbers fills the score displays, saves the stage's
 * coins and calls initStar. initStar turns the collected item count into a star rating and checks
 * achievements against the best rating stored before this clear. It then stores the new best,
 * opens the next stage and starts a coroutine chain that spawns one star sprite with a particle
 * burst every 0.4 seconds. The static state, counter, isShowing and bShow let other scripts start
 * the popup and see whether it is up.
 */
using UnityEngine;
using System.Collections;
using Prime31;

public enum res_State{
	_wait,
	_in,
	_out,

};

public class res_main : MonoBehaviour
{
	public GameObject type_eff_star;

	public GameObject btn_retry;
	public GameObject btn_next;

		
	public GameObject num_coin;	
	public GameObject num_wisp;
	public GameObject num_chap;
	public GameObject num_stage;
	
	public GameObject type_star;
	public GameObject type_star1;
	public GameObject type_star2;
	public GameObject type_star3;
	
	public GameObject pos_star1;
	public GameObject pos_star2;
	public GameObject pos_star3;
	
	public static float counter;

	public static res_State state;
	
	private float pos_this;
	/// <summary>
	/// Index of the last star_maker started; starting at -1 makes updateStar launch the first star
	/// on its first frame.
	/// </summary>
	private int cur_index = -1;
	
	public static bool bClearFlag;
	/// <summary>
	/// Stage number of the latest clear, set in initStar.
	/// </summary>
	public static int nCurClearStageIndex = -1;
	
	public static bool isShowing;
	public static bool bShow;
	
	/// <summary>
	/// Counts stages 1 to the chapter's stage count and reports the chapter-clear achievement when
	/// each has a stored rating above 0, treating the stage just cleared as done before its rating
	/// is saved.
	/// </summary>
	public void Chained_AchievementChecker_1st()
	{
		/////////////////////////////////////////////////////
		// "Get star 1 of all stage of a chapter." such an achievement checker routine
		bool bAllSingularClear = true;
		for(int i = 1; i <= xStage.STAGE_COUNT_IN_CHAPTER[xStage.cur_chapter]; i++)
		{
			int nCheckStageBestStar = xStage.getStageStar(xStage.cur_chapter, i);
			
			if(nCheckStageBestStar <= 0 && i != xStage.cur_stage)	// the stage being cleared counts
			{
				bAllSingularClear = false;
				break;
			}
			
		}
		
		if(bAllSingularClear == true)
		{
			DRARIRAGoogle.Add_Achievement(ACH_TYPE.ChapterClear, xStage.cur_chapter);
		}
	}
	
	/// <summary>
	/// A three-star clear counts only when the stored best is still below 3 and this run rates 3 or
	/// more, so replays of a stage already at 3 add nothing.
	/// </summary>
	public void Chained_AchievementChecker_2nd()
	{
		int nCheckStageBestStar = xStage.getStageStar(xStage.cur_chapter, xStage.cur_stage);
		if(nCheckStageBestStar >= 3)
		{
			return;		// 이미 별3개 받았다면, 이 업적 스킵
		}
		
		if(GetStarCountByItemCount(item_1.count) >= 3)
		{
			DRARIRAGoogle.Add_Achievement(ACH_TYPE.Star3ClearCount, 1);
		}
	}
	
	/// <summary>
	/// Same pattern for the four-star rating, which needs 20 or more items.
	/// </summary>
	public void Chained_AchievementChecker_3rd()
	{
		int nCheckStageBestStar = xStage.getStageStar(xStage.cur_chapter, xStage.cur_stage);
		if(nCheckStageBestStar >= 4)
		{
			return;		// 이미 별4개 받았다면, 이 업적 스킵
		}
		
		if(GetStarCountByItemCount(item_1.count) >= 4)
		{
			DRARIRAGoogle.Add_Achievement(ACH_TYPE.PerfectClearCount, 1);
		}
	}

	/// <summary>
	/// Must run before initStar saves the new rating; otherwise the 2nd and 3rd checks would see
	/// this run's result as the stored best and would not report the first such clear.
	/// </summary>
	public void DelayedCall_AchievementChecker()
	{
		Chained_AchievementChecker_1st();	// 완료 체인
		Chained_AchievementChecker_2nd();	// 완료 체인
		Chained_AchievementChecker_3rd();	// 완료 체인
	}
	
	///////////////////////////////////////////////////////////
	public static int GetStarCountByItemCount(int nItemCount)
	{
		int nStarGet;
	
		// Thresholds: 20 or more items give 4 stars, 18 to 19 give 3, 12 to 17 give 2, and
		// anything lower, including 0 or negatives, gives 1; for example 15 items rate 2.
		nStarGet = nItemCount;
	
		if(nStarGet >= 20){
			nStarGet = 4;
		}
		else if(nStarGet >= 18){
			nStarGet = 3;
		}
		else if(nStarGet >= 12){
			nStarGet = 2;
		}
		else{
			nStarGet = 1;
		}
		
		return nStarGet;
		
		
	}	
		
	/// <summary>
	/// Stars earned this run, limited to 3 for display after the full rating is saved.
	/// </summary>
	private int nStarGet;
	/// <summary>
	/// Index of the star being spawned, 0 to 2; star_maker advances it after each star that is not
	/// the last.
	/// </summary>
	private int nStarMakeCount;  
	
	/////////////////////////////////////////////////////////////////////
	private void initStar()
	{
		bClearFlag = true;
		nCurClearStageIndex = xStage.cur_stage;		// EPUI openING 용

		// result UI -> 별 갯수 계산
		nStarGet = item_1.count;
	
		nStarGet = GetStarCountByItemCount(nStarGet);
		
		DelayedCall_AchievementChecker();
		
		xStage.setBigBirdClear(xStage.cur_chapter, xStage.cur_stage);
		
		
		
		// ADBRIX SNS SHARE CONTENTS MAP DATA -- begin -------------
		NBGSADBrix.StageClear(xStage.getStageStar(xStage.cur_chapter, xStage.cur_stage)>0?false:true, xStage.cur_chapter*10+xStage.cur_stage);
		// ADBRIX SNS SHARE CONTENTS MAP DATA -- end   -------------
		
		
		if(xStage.getStageStar(xStage.cur_chapter, xStage.cur_stage)< nStarGet)
		{
			// Only raises the stored rating, so a weaker replay keeps the earlier best; the full 1
			// to 4 value is stored before the limit below.
			xStage.setStageStar(xStage.cur_chapter, xStage.cur_stage, nStarGet);
		}
		///
		if(nStarGet > 3)
		{
			// star_maker has sprites for three positions only.
			nStarGet = 3;
		}
		///
		
		if(xStage.cur_chapter <= xStage.CHAPTER_MAX   && ( xStage.cur_stage < xStage.STAGE_COUNT_IN_CHAPTER[xStage.cur_chapter] ))
		{
			// Example: clearing stage 3 of a 5-stage chapter seeds stage 4; clearing the last
			// stage of a chapter seeds nothing.
			if(xStage.getStageStar(xStage.cur_chapter, xStage.cur_stage+1) < 0)	// 다음 스테이지의 데이터가 없는 경우
			{
				xStage.setStageStar(xStage.cur_chapter, xStage.cur_stage+1, 0);		// 별0 개를 부여
			}
		}
		
		// updateStar polls every frame and starts star_maker whenever cur_index differs from
		// nStarMakeCount.
		StartCoroutine( updateStar() );
		
	}

		
	
	
	private IEnumerator updateStar()
	{
		if(nStarGet == 0)
		{
			yield return null;
		}
		else
		{
			while(true)
			{
				
				yield return null;
				
				// star_maker raises cur_index at once, so one is started per value of
				// nStarMakeCount, which rises only after a 0.4-second wait.
				if(cur_index != nStarMakeCount){
					StartCoroutine( star_maker() );
				}
			}
	
		}
	}
	
	
	
	private IEnumerator star_maker()
	{
		// Raised before any yield so updateStar does not start a duplicate on the next frame.
		cur_index++;
		
		if(nStarGet == 0)
		{
			state++;
			
			yield break;
		}
		
		if(nStarGet > 0)
		{
			GameObject obj = null;
		
			switch(nStarMakeCount)
			{
			case 0:
				obj = Instantiate(type_star1) as GameObject;
				break;
			case 1:
				obj = Instantiate(type_star2) as GameObject;
				break;
			case 2:
				obj = Instantiate(type_star3) as GameObject;
				break;
			}
			
			// The sound plays once per sprite position, so three stars sound three times.
			if(0 <= nStarMakeCount && nStarMakeCount <= 2)
			{
				xMusic.me.PlaySound(xStage.me.s_res_star);
			}
			
			// Starting from the origin, Translate moves the sprite by the anchor's position
			// vector.
			if(obj != null) obj.transform.position = Vector3.zero;
			
			if(obj != null)
			{
				switch(nStarMakeCount)
				{
				case 0:
					obj.transform.Translate(new Vector3(pos_star1.transform.position.x,pos_star1.transform.position.y,pos_star1.transform.position.z));

					// Burst size is 10 + items × (index + 1); for example 15 items give 25, 40 and
					// 55 particles for the three stars.
					for (int i=0; i<(10+item_1.count*1); i++){
						
						GameObject gm = Instantiate(type_eff_star) as GameObject;
						
						
						gm.transform.position = obj.transform.position;	
						
					}					
					
					break;
				case 1:
					obj.transform.Translate(new Vector3(pos_star2.transform.position.x,pos_star2.transform.position.y,pos_star2.transform.position.z));
					
					for (int i=0; i<(10+item_1.count*2); i++){
						
						GameObject gm = Instantiate(type_eff_star) as GameObject;
						
						
						gm.transform.position = obj.transform.position;	
						
					}										
					break;
				case 2:
					obj.transform.Translate(new Vector3(pos_star3.transform.position.x,pos_star3.transform.position.y,pos_star3.transform.position.z));
					
					for (int i=0; i<(10+item_1.count*3); i++){
						
						GameObject gm = Instantiate(type_eff_star) as GameObject;
						
						
						gm.transform.position = obj.transform.position;	
						
					}										
					break;
				}
			}
		}
		
		// With 2 stars: star 0 spawns, 0.4 s later nStarMakeCount becomes 1, star 1 spawns, and
		// the final 0.5 s wait leaves it at 1, so no further star starts.
		if(nStarGet > (nStarMakeCount+1)){
			yield return new WaitForSeconds(0.4f);
			nStarMakeCount++;
		}
		else{
			yield return new WaitForSeconds(0.5f);
		}
	}
	//////////////////////////////////////////////////////////////// 별
	public void setResPopup_Numbers()
	{
		stop_btn.bResult = true;
		stop_btn.setShow();
		
		// Caps items at 20, the 4-star threshold, before both the display and the rating read it.
		if(item_1.count > 20){item_1.count = 20;}
		num_coin.GetComponent<xScore>().setScore(xStage.getCoinOnStage());
		num_wisp.GetComponent<xScore>().setScore(item_1.count);
		num_chap.GetComponent<xScore>().setScore(xStage.cur_chapter);
		num_stage.GetComponent<xScore>().setScore(xStage.cur_stage);
		
		//스테이지에서 잠시 저장한 코인갯수를 PlayerPrefs에 저장
		xStage.saveTempCoinList();
		
		//별을 보여준다
			initStar();
		
	
		// Only clears outside easy mode get the hard-mode medal effect.
		if(!xStage.bEasyMode){
			
			eff_hard_medal.create();
		}
		
		xStage.addCoin(0);
		
	}
	
	void Start()
	{
		// pos_this is read 10 units below the placed position and the object returns to its placed
		// height; _in slides it from there down to pos_this and _out back up.
		xMaster.Move(gameObject,0,-10,0);
		pos_this = transform.position.y;
		
		xMaster.Move(gameObject,0,10,0);
		
		
		transform.parent = Camera.main.transform;
	
		counter = 0;
		state = res_State._wait;
		bShow = false;
		
		isShowing = false;
	}
	
	void Update()
	{
		switch(state)
		{
		case res_State._wait:
			break;
			
		case res_State._in:
			isShowing = true;
			
			// At 60 fps counter gains about 0.033 per frame, so each slide takes about 30 frames.
			counter += Time.deltaTime + Time.smoothDeltaTime;
			
			if(counter < 1.0f){
			xMaster.setPosY(gameObject,pos_this + 10*(1.0f - xMath.RangePerDef(1,counter)));
			}
			else{

				// Scores and stars are filled only once the popup has landed, so the star sequence
				// starts after the slide.
				setResPopup_Numbers();
				xMaster.setPosY(gameObject,pos_this);
				state = res_State._wait;
				counter = 0;
				
				bShow = true;
				

				// Passes false, the opposite of the result buttons, which pass true.
				AdMobAndroid.hideBanner( false );
			}
			break;
		
			
		case res_State._out:
			counter += Time.deltaTime + Time.smoothDeltaTime;
			
			if(counter < 1.0f){
				xMaster.setPosY(gameObject,pos_this + 10*xMath.RangePerDef(1,counter));
			}
			else{
				xMaster.setPosY(gameObject,pos_this + 10);
				state = res_State._wait;
				counter = 0;
				
				bShow = false;
			}
			break;
		}		
	}
	
	IEnumerator waitEPUI()
	{
		
		while (true)
		{
			yield return new WaitForSeconds(0.1f);
			
			// Polls every 0.1 s until the last needed star or the third position is reached; with
			// 2 stars it stops once nStarMakeCount is 1.
			if( ((nStarGet-1) == nStarMakeCount) || (nStarMakeCount >= 2))
			{
				break;
			}
		}
		
		yield return new WaitForSeconds(0.8f);
		
		// false selects ep_main's camera-offset layout instead of the dead-call one.
		ep_main.create(false);
	}
	
}
