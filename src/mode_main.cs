/*
 * Sets up the main menu scene and routes the back key. Start loads coins and chapter progress,
 * shows the current chapter and hides the chapter arrow at either end. It then reads the one-time
 * popup flags and may open one popup, returning early when it does. setZero waits for the score
 * displays before filling them, then refreshes the stage list and the tutorial pointer, which
 * refresh_pointer places by scene name and stars earned.
 */
using UnityEngine;
using System.Collections;

public class mode_main : MonoBehaviour {

	public static int bFBLike=0;
	public static int bComment=0;
	public static int bFBfeed=0;
	public static int bFBappRequest=0;

	/// <summary>
	/// Set in Start only when null; Unity's null check also counts a destroyed component as null,
	/// so a later scene's instance takes over.
	/// </summary>
	public static mode_main me;//마스터 포인터
		
	public AudioClip s_button;	
	public AudioClip s_item_coin;
	public AudioClip s_coin_buy;
	public AudioClip s_chapter;	
	public AudioClip s_bird1;	
	public AudioClip s_bird2;
	public AudioClip s_bird3;
	
	public GameObject coin;
	
	public bool DeleteSaveDataOnStart;


	/// <summary>
	/// Stays -1 until set elsewhere, and -1 matches none of the popup checks in Start.
	/// </summary>
	public static int nCurrentPlayedStageIndex=-1;

	void Awake(){
	}

	void Start () {

		StartCoroutine(waitModeChange());

		//게임을 시작할때 세이브 데이터를 날림
		if(DeleteSaveDataOnStart) PlayerPrefs.DeleteAll();

   		//코인
		xStage.coin=xStage.getCoin();//현재 코인 갯수를 가지고온다.
		xStage.tempCoinList.Clear();

		//현재 챕터 갯수 챕터0 이상 해금여부		
		xStage.cur_chapter=xStage.GetMaxRecordChapter();
		xStage.cur_stage=xStage.getMaxStage();

		//사운드 플레이
		xBGM.setPlay(mode_type.mode_main);


		//마스터 포인트 잡기
		if(me==null) me=this;
		
		//화면 초기화
		xMaster.setView(xMaster.SCREEN_W, xMaster.SCREEN_H);				
		eff_fade._setFade(false,base.gameObject);				
		StartCoroutine(setZero());// xScore 초기화 
		
		//임시 챕터 제어	
		if(xStage.bDebug==true)	GameObject.Find("chap1").transform.Translate(0,-100, 0);	
		else {
			
			// Moves the current chapter's group down 100 and enables its leaf_Manager; cur_chapter
			// 2 gives chap2 and leafManager2. In debug mode only chap1 is moved.
			GameObject.Find("chap"+xStage.cur_chapter).transform.Translate(0,-100, 0);
			
			GameObject.Find("leafManager"+xStage.cur_chapter).GetComponent<leaf_Manager>().enabled=true; // 낙엽활성화
			
		}
		
	
		
		// At chapter 0 the previous arrow is moved 1111 down, out of view, and CPlayer0 and
		// CPlayer2 are placed 1.6 either side of x -100. At or past CHAPTER_MAX the next arrow is
		// hidden the same way.
		if(xStage.cur_chapter==0){
			GameObject.Find("btn_chap_prev").transform.Translate(0,-1111, 0);
			xMaster.setPosX(GameObject.Find("CPlayer0").gameObject,-100-1.6f);
			xMaster.setPosX(GameObject.Find("CPlayer2").gameObject,-100+1.6f);			
		}
		else if(xStage.cur_chapter>=xStage.CHAPTER_MAX){
			GameObject.Find("btn_chap_next").transform.Translate(0,-1111, 0);			
		}
	
		xStage.checkShowNewChapterIcon();
		
		//chapter끝난후 FB Like
		bFBLike=PlayerPrefs.GetInt("bFBLike");
		
		//comment 함 적게
		bComment=PlayerPrefs.GetInt("bComment");

		//스테이지 끝난후 FB feed
		bFBfeed=PlayerPrefs.GetInt("bFBFeed");
		
		//게임 끝난후 appRequest
		bFBappRequest=PlayerPrefs.GetInt("bFBappRequest");
	
				
		//메인 들어왔다 보이는 팝업들
		
		if(xStage.cur_chapter==0){
			// The flags come from PlayerPrefs.GetInt, which gives 0 for a missing key, so on first
			// run each popup counts as unseen. A branch that returns skips the rest of Start,
			// including the soon popup, the Tapjoy query, refresh_pointer and the second
			// waitModeChange; setZero still runs since it already started.
			if(nCurrentPlayedStageIndex==6 && bComment==0 ){
				comment_main.create();								
				return;
			}

			else if(nCurrentPlayedStageIndex==7 && bFBLike==0 ){
				fb_main.create();			
				return;
			}


		}
		if(xStage.cur_chapter>0){				
			// The app request popup does not return, so the checks after it still run.
			if(nCurrentPlayedStageIndex==2 || nCurrentPlayedStageIndex==5|| nCurrentPlayedStageIndex==7){
				//fbrequest 보이는 팝업
				fb_appRequest_main.create();
			}
		}
		
		
		if(xStage.cur_chapter>0){
			
			if(nCurrentPlayedStageIndex==1 || nCurrentPlayedStageIndex==4 ){
				if( bFBfeed==0){
				//feed
					fb_feed_main.create();	
					return;
				}
			
			}
		
		}
		
		// The soon popup opens when the last stage of the last chapter was just played, that index
		// being STAGE_COUNT_IN_CHAPTER[CHAPTER_MAX].
		if(xStage.cur_chapter==xStage.CHAPTER_MAX) if(nCurrentPlayedStageIndex==xStage.STAGE_COUNT_IN_CHAPTER[xStage.CHAPTER_MAX]) { soon_main.create(); }
		
		//Tapjoy CheckPoint
		DRARIRATapjoy.Instance.QueryTapPoints();//부정행위를 방지하기위한 체킹 포인터
		
		refresh_pointer();
		
		StartCoroutine(waitModeChange());
	}
	
	
	
	
	IEnumerator waitModeChange()
	{
		// After 0.2 s, unlimited mode opens the mode select. If after another 0.5 s it is not in
		// _wait and bClassic is false, setShow is called again.
		yield return new WaitForSeconds(0.2f);		
		if(xStage.bUnlimitMode==true)
		{
			mode_select_main.setShow();		
			yield return new WaitForSeconds(0.5f);
			if(mode_select_main.state!=mode_select_State._wait){
				if(!mode_select_main.bClassic){
					mode_select_main.setShow();
				}
			}
		}
			
	}
	
	
	/// <summary>
	/// Creates the tutorial pointer if no clone is found, then either positions it with step -1 or
	/// deletes it. In Stage it goes beside the retry button for chapter 0 stages up to 4 while
	/// BirdMove.bHome is false. In Main it points at the first of stages 1 to 4 in chapter 0
	/// without a star and is parented to that button.
	/// </summary>
	public static void refresh_pointer(){
		if(GameObject.Find("tuto_pointers(Clone)")==null) tuto_pointer.create();
		
		
		if(Application.loadedLevelName.Equals("Stage"))
		{
			if(xStage.cur_chapter==0)
			{
				if(xStage.cur_stage<=4)
				{
					if(BirdMove.bHome==false)
					{
						xMaster.setPosXw(GameObject.Find("tuto_pointers(Clone)").gameObject,GameObject.Find("in_ui_die_btn_retry").gameObject.transform.position.x+1.5f);
						xMaster.setPosYw(GameObject.Find("tuto_pointers(Clone)").gameObject,GameObject.Find("in_ui_die_btn_retry").gameObject.transform.position.y-0.1f);			
						tuto_pointer.step=-1;
					}
					else
					{
						tuto_pointer.delete();
					}
				}
				else
				{
					tuto_pointer.delete();
				}
			}
			else
			{
				tuto_pointer.delete();
			}
		}
		else if(Application.loadedLevelName.Equals("Main"))
		{
			if(xStage.cur_chapter==0)
			{
				if(xStage.getStageStar(0,1)<=0)
				{
					
					GameObject gameObj=GameObject.Find("btn_stage1").gameObject;
					xMaster.SetPos(GameObject.Find("tuto_pointers(Clone)").gameObject,gameObj.gameObject.transform.position);
					tuto_pointer.step=-1;
					GameObject.Find("tuto_pointers(Clone)").gameObject.transform.parent=GameObject.Find("btn_stage1").gameObject.transform;
						
					
				}
				else if(xStage.getStageStar(0,2)<=0)
				{
					GameObject gameObj=GameObject.Find("btn_stage2").gameObject;
					xMaster.SetPos(GameObject.Find("tuto_pointers(Clone)").gameObject,gameObj.gameObject.transform.position);
					tuto_pointer.step=-1;
					GameObject.Find("tuto_pointers(Clone)").gameObject.transform.parent=GameObject.Find("btn_stage2").gameObject.transform;					
				}
				else if(xStage.getStageStar(0,3)<=0)
				{		
					GameObject gameObj=GameObject.Find("btn_stage3").gameObject;
					xMaster.SetPos(GameObject.Find("tuto_pointers(Clone)").gameObject,gameObj.gameObject.transform.position);
					tuto_pointer.step=-1;
					GameObject.Find("tuto_pointers(Clone)").gameObject.transform.parent=GameObject.Find("btn_stage3").gameObject.transform;					
				}
				else if(xStage.getStageStar(0,4)<=0)
				{		
					GameObject gameObj=GameObject.Find("btn_stage4").gameObject;
					xMaster.SetPos(GameObject.Find("tuto_pointers(Clone)").gameObject,gameObj.gameObject.transform.position);
					tuto_pointer.step=-1;
					GameObject.Find("tuto_pointers(Clone)").gameObject.transform.parent=GameObject.Find("btn_stage4").gameObject.transform;					
				}				
				else
				{
					bool bCheck=true;;
					// Once stages 1 to 4 have stars, every stage of chapter 0 is checked from the
					// last down. Only if all have stars and chapter 1 stage 1 has none does the
					// pointer go to the next-chapter arrow.
					for(int i=xStage.STAGE_COUNT_IN_CHAPTER[0];i>=1;i--)
					{
						if(xStage.getStageStar(0,i)<=0)
						{
							bCheck=false;
							break;
						}
					}
					
					if(bCheck==true)
					{
						 if(xStage.getStageStar(1,1)<=0)
						{
							GameObject gameObj=GameObject.Find("btn_chap_next").gameObject;
							xMaster.SetPos(GameObject.Find("tuto_pointers(Clone)").gameObject,gameObj.gameObject.transform.position);
							tuto_pointer.step=-1;
							GameObject.Find("tuto_pointers(Clone)").gameObject.transform.parent=GameObject.Find("btn_chap_next").gameObject.transform;								
						}
						else
						{
							tuto_pointer.delete();
						}
					}
					else
					{
						tuto_pointer.delete();
					}
				}
			}
			else
			{
				tuto_pointer.delete();
			}	
		}
		else
		{
			tuto_pointer.delete();
		}
		
	
	}
		
	
	/// <summary>
	/// After 0.1 s, polls each frame for xScore_unlimit and then xScore_coin with an xScore
	/// component, so values are written only once those objects exist.
	/// </summary>
	IEnumerator setZero(){//씬에대한 초기화가 전부되면 코루틴 종료하고 함수 끝냄
		yield return new WaitForSeconds(0.1f);
		while(true){
			if(GameObject.Find("xScore_unlimit")!=null 
				&& GameObject.Find("xScore_unlimit").GetComponent<xScore>()!=null)
			{				
				xStage.loadUnlimitScoreBest();
				GameObject.Find("xScore_unlimit").GetComponent<xScore>().setScore(xStage.nUnlimitScoreBestAll);								
				break;
			}
			yield return null;
		}
		while(true){
			if(GameObject.Find("xScore_coin")!=null 
				&& GameObject.Find("xScore_coin").GetComponent<xScore>()!=null)
			{
				GameObject.Find("xScore_coin").GetComponent<xScore>().setScore(xStage.coin);
				break;
			}					
			yield return null;
		}
						
		//btn_stage_list 새로고침
		
		btn_chap.setRefreshStageList();
		
		// point(터치유도) 정보 갱신
		refresh_pointer();
		
	}
	
	void onFadeComplete(){
	}
	// Update is called once per frame
	void Update () {
		// Escape goes to the first open popup in this order, closed through its flip, or setHide
		// for the character shop; with none open it toggles the exit dialog.
		if(Input.GetKeyDown(KeyCode.Escape)){
			
			if(unlock_main.bShow){
				unlock_main.setShowFlip();
			}
			else if(shop_main.bShow){
				shop_main.setShowFlip();
			} else if(complete_main.bShow){
				complete_main.setShowFlip();
			} else if(config_main.bShow){
				config_main.setShowFlip();
			} else if(shop_char_main.bShow){
				shop_char_main.setHide();
			} else if(skip_main.bShow){
				skip_main.setShowFlip();
			} else if(easy_main.bShow){
				easy_main.setShowFlip();
			} else if(comment_main.bShow){
				comment_main.setShowFlip();
			} else if(fb_main.bShow){
				fb_main.setShowFlip();
			} else if(fb_reward_main.bShow){
				fb_reward_main.setShowFlip();
			} else if(fb_feed_main.bShow){
				fb_feed_main.setShowFlip();
			} else if(fb_appRequest_main.bShow){
				fb_appRequest_main.setShowFlip();
			} else if(soon_main.bShow){
				soon_main.setShowFlip();
			} else {
				exit_game.setShowFlip();	
			}
		}
	}
}
