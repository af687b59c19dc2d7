/*
 * Handles the bird's look and its collisions. setBird picks an animation library from a bird index
 * and sets the static coin and magnetic flags that BirdMove and other code read. OnTriggerEnter
 * sorts each hit by tag and layer: the finish ends the run, barrier layers kill the bird, pick a
 * death type and sound, spawn coin rewinds and open the result UI, and checkpoint items save
 * camera and bird positions in PlayerPrefs. State is shared through static fields on Bird and
 * BirdMove, so Awake must run before anything uses Bird.me.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Bird : MonoBehaviour {

	public static int nBirdIndex = 1;
	public static bool bMagneticBird = false;
	public static bool bCoinBird = false;
	
	public static GameObject hitterBoom;
	public static GameObject hitter;
	public static float hitCounter;
	
	public static Bird me;
	
	public GameObject lightning;
	public GameObject featherMaker;
	public GameObject boomStar;
	public GameObject bolt;
	
	private GameObject temp;

	public void setBird(int index) {
		
		tk2dSpriteAnimator curSpr = GetComponent<tk2dSpriteAnimator>();
		tk2dSpriteAnimation temp = null;
		
		// The 3D bird skips the ownership check. Any other index whose "isMyBird" key is 0 or
		// absent is shifted by 10, so 2 becomes 12 and is matched against a different case below,
		// or against none.
		if(index != (int)birdIndex.idx3D)
		{
			if(PlayerPrefs.GetInt("isMyBird"+index,0) == 0)
				index += 10;
		}
		
		
		// Both flags are cleared before the switch so only the chosen case can set one. They stay
		// set even if the load below fails.
		bMagneticBird = false;
		bCoinBird = false;
		
		nBirdIndex = index;

		switch(index)
		{
			case (int)birdIndex.idxCoin:
					temp = (tk2dSpriteAnimation)Resources.Load("_prefabs/_ani/ani_bird_big", typeof(tk2dSpriteAnimation));
					bCoinBird = true;
			break;
			
			case (int)birdIndex.idx3D:
					temp = (tk2dSpriteAnimation)Resources.Load("_prefabs/_ani/ani_bird3d", typeof(tk2dSpriteAnimation));
			break;
			case (int)birdIndex.idxMagnetic:
					temp = (tk2dSpriteAnimation)Resources.Load("_prefabs/_ani/ani_bird_small", typeof(tk2dSpriteAnimation));
					bMagneticBird = true;
			break;
			case (int)birdIndex.idxCoin_myBird:
					temp = (tk2dSpriteAnimation)Resources.Load("_prefabs/_ani/ani_bird_big_free", typeof(tk2dSpriteAnimation));
			break;
			case (int)birdIndex.idxMagnetic_myBird:
					temp = (tk2dSpriteAnimation)Resources.Load("_prefabs/_ani/ani_bird_small_free", typeof(tk2dSpriteAnimation));
			break;
		}
		
		// An unmatched index or a missing resource leaves temp null. The method then logs and
		// keeps the current library, but nBirdIndex has already been changed.
		if(temp == null)
		{
			xLog.i(this,"■■temp is null");
			return;
		}
		
		curSpr.Library = temp;
	}

	private void Awake()
	{
		me = this;
	}
	
	public static bool bDead;
	public static float bolt_dead_y;
	
	void OnTriggerEnter(Collider hit) {
		
		// Hits are ignored during the ending, while the bird waits at home before its first tap,
		// and while results show outside unlimited mode.
		if(BirdMove.me!=null&&BirdMove.me.isEnding)return;
		//초반 게임재개
		if(BirdMove.bHome == true)return;
		
		if(xStage.bUnlimitMode == false && res_main.isShowing)return;
		
		
		//결승점 도착
		if(bDead == false && hit.gameObject.tag.CompareTo("Finish") == 0)
		{
			me.rigidbody.useGravity = false;
			
			BirdMove.bHome = true;
			MoveCamera.bStopped = true;
			
			BirdMove.me.isEnding = true;
			return;
		}
		
		
		int hit_layer = hit.gameObject.layer;
		
		if(hit_layer == LayerMask.NameToLayer("Barrier") || hit_layer == LayerMask.NameToLayer("BarrierBase") || hit_layer == LayerMask.NameToLayer("BarrierBullet"))
		{
			// A second barrier hit after death, or a hit at a checkpoint, is ignored. The state
			// becomes dead before the StageManager check, so when that check returns the bird is
			// still dead but none of the effects below run.
			if(BirdMove.state == bState.State_WP || BirdMove.state == bState.State_DEAD) return;
						
			BirdMove.state = bState.State_DEAD;
			
			if(StageManager.state != StageManager.State.State_IDLE)
				return;
			
			bDead = true;
			
			GameObject.Find("0 Stage").transform.position = new Vector3(-1000,-1000,-1000);
			
			DRARIRAGoogle.Add_Achievement(ACH_TYPE.DeadCount, 1);
			
			// Moving the collider center far away stops this bird from raising further triggers.
			if(me != null && me.GetComponent<BoxCollider>() != null){
				me.GetComponent<BoxCollider>().center = new Vector3(-10000,-10000,-10000);	
			}	
			
			stop_btn.setShow();
			// setJump gives upward velocity, which the shared movement block in BirdMove.Update
			// applies for fall deaths.
			BirdMove.me.setJump();
			
			hitter = hit.gameObject;
			
			Instantiate(lightning);
			
			MoveCamera.setQuake(5,2.5f);
			
			
			// One coin_rewind is spawned per id in tempCoinList. Ids are 1-based into
			// coin.save_pos, so id 3 reads save_pos[2], and an id past the end starts at
			// (-100,0,0). Each rewind gets the saved spot, a point one unit ahead at camera
			// height, and the bird's position.
			if(xStage.tempCoinList.Count > 0 && coin.save_pos.Length > 0){
				for(int i=0;i<xStage.tempCoinList.Count;i++)
				{
					GameObject prefabObj = Resources.Load("_prefabs/_item/item_3_coin/coin_rewind") as GameObject;
					if(prefabObj==null)	continue;
					
					GameObject animObj=  Instantiate(prefabObj)as GameObject;
					
					// The rewind coin's collider is moved away so it raises no triggers.
					animObj.GetComponent<BoxCollider>().center = new Vector3(-10000,-10000,-10000);	
					
					if(coin.save_pos.Length > ((int)xStage.tempCoinList[i]-1))
						animObj.GetComponent<coin_rewind>().base_pos = coin.save_pos[(int)xStage.tempCoinList[i]-1];
					else
						animObj.GetComponent<coin_rewind>().base_pos = new Vector3(-100,0,0);
					
					animObj.GetComponent<coin_rewind>().mid_pos = new Vector3(transform.position.x+1,Camera.main.transform.position.y,0);
					
					animObj.GetComponent<coin_rewind>().last_pos = transform.position;
					
					
					animObj.GetComponent<coin_rewind>().index = (int)xStage.tempCoinList[i];
					xMaster.SetPos(animObj.gameObject,transform.position);
					animObj.GetComponent<coin_rewind>().bRun = true;
				}
			}
			
			// The tag picks the deadType that BirdMove.Update reads to choose the death animation.
			// Any untagged barrier falls down.
			if(hit.gameObject.tag.CompareTo("Wheel") == 0)
			{
				Instantiate(featherMaker);
				BirdMove.deadCounter = 0;
				BirdMove.deadType = DeadType.dead_WHEEL;
				
				xMusic.me.PlaySound(xStage.me.s_barr_wheel);
			}
			else
			if(hit.gameObject.tag.CompareTo("Rounder") == 0)
			{
				hitCounter = 0;
				Instantiate(boomStar);
				BirdMove.dead_boom_angle = xMaster.GetAngle(hit.gameObject,this.gameObject);
				BirdMove.deadType = DeadType.dead_BOOM;
				// Only the first rounder hit is kept here; BirdMove.Start clears it. The boom
				// animation in BirdMove moves Bird.hitter instead.
				if(hitterBoom == null){
					hitterBoom = hit.gameObject;
				}
				
				xMusic.me.PlaySound(xStage.me.s_barr_rounder);
			}
			else
			if(hit.gameObject.tag.CompareTo("Bullet") == 0)
			{
				BirdMove.deadType = DeadType.dead_FALL_ROLL;
				xMusic.me.PlaySound(xStage.me.s_barr_dead);
				
				
			}
			else
			if(hit.gameObject.tag.CompareTo("Bolt") == 0)
			{
				Instantiate(bolt);
				BirdMove.deadType = DeadType.dead_FALL_BOLT;
				bolt_dead_y = BirdMove.me.transform.position.y;
				xMusic.me.PlaySound(xStage.me.s_barr_elec);
			}
			else
			{
				BirdMove.deadType = DeadType.dead_FALL_DOWN;
				if(xStage.me!=null)
				xMusic.me.PlaySound(xStage.me.s_barr_dead);
			}
			
			
			// The int overload of Random.Range(0,3) yields 0, 1 or 2, so s_die needs at least
			// three clips. The ad waits AD_SHOW_DELAY seconds.
			if(xStage.bUnlimitMode)
			{
				unlimit_res_main.create();
				xMusic.me.PlaySound(xStage.me.s_die[UnityEngine.Random.Range(0,3)]);
				StartCoroutine(waitForAdShow(xData.AD_SHOW_DELAY));	
			}
			else
			{//normal mode
				if(res_main.isShowing == false)
				{
					dead_main.setShow();
					xMusic.me.PlaySound(xStage.me.s_die[UnityEngine.Random.Range(0,3)]);
					// In normal mode, once retries reach nRetryCountForSkip-1 on any stage but the
					// chapter's last, the count resets and a skip prompt for the next stage
					// replaces the ad. With a skip count of 3, the prompt appears when nRetryCount
					// is 2.
					if(xStage.nRetryCount >= (xStage.nRetryCountForSkip-1)&&xStage.cur_stage!=xStage.STAGE_COUNT_IN_CHAPTER[xStage.cur_chapter])//스테이지 건너뛰기 활성화
					{
						xStage.nRetryCount = 0;
						skip_main.push_index = xStage.cur_stage+1;
						Instantiate(Resources.Load("_prefabs/_ui/UI_skip_stage_game"));
					}
					else
						StartCoroutine(waitForAdShow(xData.AD_SHOW_DELAY));	
				}
			}
		}
		else if(hit_layer == LayerMask.NameToLayer("Key"))
		{
		}
		else if(hit_layer == LayerMask.NameToLayer("Item"))
		{
			if(BirdMove.state == bState.State_DEAD) return;
			
			
			if(hit.gameObject.tag.CompareTo("CPoint") == 0)
			{	
				// The checkpoint counts only when the bird is at or above its center.
				if(transform.position.y < hit.transform.position.y)
					return;
				
				stop_btn.setShow();
				BirdMove.state = bState.State_WP;
				BirdMove.bHome = true;
				
				MoveCamera.bStopped = true;
				
				xMaster.SetAngle(BirdMove.me.gameObject,0,0,0);
				
				// The index is the last character of the object's name minus 48 ('0'), so a name
				// ending in "2" gives 2. Only single digits map correctly.
				int idx = hit.gameObject.name.Substring(hit.gameObject.name.Length-1, 1).ToCharArray(0,1)[0]-48;
				//각 스테이지 월장 완료 여부
				if(PlayerPrefs.GetInt(string.Format("cp{0:00}{1:00}{2:0}",xStage.cur_chapter,xStage.cur_stage,idx),0) == 1)
				{
					xStage.nRetryCount = 0;
					CheckPoint.setState(idx,check_State.cp_check);
					
					// Only a higher checkpoint overwrites the saved camera and bird restore
					// positions.
					if(xStage.cur_checked_cp < idx){
						xStage.cur_checked_cp = idx;
						PlayerPrefs.SetFloat("cpcx",Camera.main.transform.position.x);
						PlayerPrefs.SetFloat("cpcy",Camera.main.transform.position.y);
						
						Vector3 t = GameObject.Find("spr_obj_cp"+idx).transform.position;
						
						PlayerPrefs.SetFloat("cpbx",t.x);
						PlayerPrefs.SetFloat("cpby",t.y);
					}
					
					BirdMove.state = bState.State_WAIT;
					item_1.count_retry_prev = item_1.count;
					
					xMusic.me.PlaySound(xStage.me.s_cp_check);
				}
				else
				{
					xStage.cur_visited_cp = idx;
					
					PlayerPrefs.SetFloat("temp_cpcx",Camera.main.transform.position.x);
					
					PlayerPrefs.SetFloat("temp_cpcy",Camera.main.transform.position.y);
					Vector3 t = GameObject.Find("spr_obj_cp"+idx).transform.position;
					
					PlayerPrefs.SetFloat("temp_cpbx",t.x);
					PlayerPrefs.SetFloat("temp_cpby",t.y);
					
					cp_main.state = cp_State._in;
				}
				
				// Collapsing the checkpoint's collider and moving it up keeps it from triggering
				// again.
				hit.gameObject.GetComponent<BoxCollider>().size = Vector3.zero;
				hit.gameObject.GetComponent<BoxCollider>().center = new Vector3(0,100,0);
				
				BirdMove.me.SetClip(BirdMove.me.state_wp);
			}
			else if(hit.gameObject.GetComponent<Barr_lever>() == null)
				xMusic.me.PlaySound(xStage.me.s_item);

			
		}
	}
	
	IEnumerator waitForAdShow(float interval) {
		yield return new WaitForSeconds(interval);
		
		xMaster.AdShow_Interstitial();
	}
}
