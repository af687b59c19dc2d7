/*
 * Moves the bird each frame through a static state machine. Start resets the shared flags and puts
 * the bird in WAIT at home, and a tap in WAIT starts the run. In live states Update applies tap
 * jumps, gravity scaled by bird type, a cap on fall speed, a fixed forward step and a tilt held
 * within jumpAngle. In DEAD it plays the death animation picked by Bird's collision handler, which
 * writes state, deadType and bHome for this class to read.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public enum bState {
	State_NONE,
	State_WAIT,
	State_IDLE,
	State_PUSH,
	State_DEAD,
	State_WP
}
/// <summary>
/// Set by Bird on a barrier hit, or to FALL_DOWN here in unlimited mode when out of bounds. It
/// selects the animation in the DEAD branch of Update.
/// </summary>
public enum DeadType {
	dead_NONE,
	dead_FALL_DOWN,
	dead_FALL_ROLL,
	dead_FALL_BOLT,
	dead_WHEEL,
	dead_BOOM,
}

public class BirdMove : MonoBehaviour {
	
	public static BirdMove me;    
	public AudioClip sound_flap = null;//
    public GameObject player = null;
    
	public float gravityPower = 5f;
    public float gravitySpeed = 7f;
	
	public float move_speed = 2f;
    public float jumpPower = 10f;
    public float jumpAngle = 15f;
    public float jumpDirectMove = 1f;
    
    public string state_main = "ani_bird_select";
    public string state_wp = "ani_bird_wp";
    public string state_wait = "ani_bird_wait";
    public string state_idle = "ani_bird_idle";    
    public string state_push = "ani_bird_push";
    
	public bool isEnding;
    
    public Vector3 _velocity = Vector3.zero;
    public string _clipName = "now";
	
	public string clipName_ = "new";
	
	bool isUpper = false;
	
	public static GameObject crashObj;//barr 1 2에 의해 충돌한 오브젝트
	
	float distanceBirdToCamera = 5f;
	
	public static float dead_boom_angle = 0;
	public static float deadCounter = 0;
	
	void Start () {
		me = this;
		bHome = true;
		
		Bird.bDead = false;
		
		_velocity.x = move_speed;
		
		// _velocity.x ends at 0. Forward motion comes from the separate move_speed step in Update.
		_velocity.x = 0;
		
		tk2dSpriteAnimator curSpr = player.GetComponent<tk2dSpriteAnimator>();
		
		_clipName = "none";
		
		state = bState.State_WAIT;
		curSpr.Play();
	
		Bird.hitter = null;
		Bird.hitterBoom = null;
		
		distanceBirdToCamera = Camera.main.gameObject.transform.position.x - transform.position.x;
	}
	
	public static bState state = bState.State_WAIT;
	
	public static DeadType deadType = DeadType.dead_NONE;
	
	public static bool bHome = true;
	
	/// <summary>
	/// The multiplier depends on Bird.nBirdIndex, not on index. Coin birds fall with 0.8 of normal
	/// gravity and all others with 1.0.
	/// </summary>
	public float GetBirdGravityPower(int index)
	{
		if(Bird.nBirdIndex == (int)birdIndex.idxCoin || Bird.nBirdIndex == (int)birdIndex.idxCoin_myBird)
			return 0.8f;
		else if(Bird.nBirdIndex == (int)birdIndex.idxMagnetic || Bird.nBirdIndex == (int)birdIndex.idxMagnetic_myBird)
			return 1.0f;
		else
			return 1.0f;
	}
	
	/// <summary>
	/// Coin birds jump with 0.7 of jumpPower, magnetic birds with 0.9 and others with 1.0. With the
	/// default jumpPower of 10, a coin bird gets 7.
	/// </summary>
	public float GetBirdJumpPower(int index)
	{
		if(Bird.nBirdIndex == (int)birdIndex.idxCoin || Bird.nBirdIndex == (int)birdIndex.idxCoin_myBird)
			return 0.7f;
		else if(Bird.nBirdIndex == (int)birdIndex.idxMagnetic || Bird.nBirdIndex == (int)birdIndex.idxMagnetic_myBird)
			return 0.9f;
		else
			return 1.0f;
	}
	
	/// <summary>
	/// Setting isUpper means a held button must be released before the next flap.
	/// </summary>
	public void setJump()
	{
		isUpper = true;
		_velocity.y = jumpPower * GetBirdJumpPower(bird_select.main_bird);
	}
	
	/// <summary>
	/// Plays the push clip for a flap. After one second it switches to idle, but only if the bird
	/// has died by then.
	/// </summary>
	IEnumerator wait_uppder()
	{
		clipName_ = state_push;
		tk2dSpriteAnimator curSpr = player.GetComponent<tk2dSpriteAnimator>();
		curSpr.Play(state_push);
		_clipName = state_push;
		
		yield return new WaitForSeconds(1.0f);
		if(state == bState.State_DEAD)
		{
			curSpr.Play(state_idle);
			_clipName = state_idle;
		}
	}
	
	/// <summary>
	/// Unknown names (id -1) leave the current clip playing.
	/// </summary>
	public void SetClip(string clipName)
	{
		tk2dSpriteAnimator curSpr = player.GetComponent<tk2dSpriteAnimator>();
		
		int clipIndex = curSpr.GetClipIdByName(clipName);
		if(clipIndex != -1)
		{
			curSpr.Play(clipName);
			_clipName = clipName;
		}
	}
	
	
	public static float hitMomentAngle;
	
	float counter;
	
	void Update () {
		if(xStage.bPause)
			return;
		
		if(isEnding)
			return;
			
		// The back key closes the topmost panel in this order: shop, complete, stop over
		// checkpoint, checkpoint. It does nothing while results show and otherwise toggles the
		// stop menu.
		if(Input.GetKeyDown(KeyCode.Escape)) {
			//back key (on android)
			if(shop_main.bShow){
				shop_main.setShowFlip();
			}
			else if(complete_main.bShow){
				complete_main.setShowFlip();
			}
				
			else if(cp_main.bShow) {
				if(stop_main.bShow)
					stop_main.setShowFlip();
				else
					cp_main.setShowFlip();
			}
			else if(res_main.bShow) {
			}
			else {
				stop_main.setShowFlip();
				if(dead_main.bShowRestart) {
					dead_main.state = dead_State._in_rst_out;
				}
			}
			
		}
		
		if(xStage.bUnlimitMode && state != bState.State_DEAD)
		{
			// In unlimited mode, leaving the band -2.7..2.7 kills the bird here. This repeats
			// Bird's death steps without the coin rewind or the ad.
			if(-2.7f > transform.position.y || transform.position.y > 2.7f)
			{
				deadType = DeadType.dead_FALL_DOWN;
				
				state = bState.State_DEAD;
				
				
				unlimit_res_main.create();
				
				xMusic.me.PlaySound(xStage.me.s_die[UnityEngine.Random.Range(0,3)]);
				
				
				if(Bird.me != null && Bird.me.GetComponent<BoxCollider>() != null){
					Bird.me.GetComponent<BoxCollider>().center = new Vector3(-10000,-10000,-10000);	
				}	
				
				stop_btn.setShow();
				BirdMove.me.setJump();
				
				MoveCamera.setQuake(5,2.5f);
			}
		}
		
		switch(state)
		{
			case bState.State_WP:
			{
				return;
			}
			case bState.State_WAIT:
			{
				// At home in WAIT, a tap that is not on the UI and not over the stop menu starts
				// the run. Until then Update returns before any movement. With bHome false, WAIT
				// falls through to movement.
				if(bHome)
				{
					if(xUIButton.bUIDown)
						return;
		
					if(stop_main.bShow)
						return;
		
					if(Input.GetKeyDown(KeyCode.Space)
					|| Input.GetMouseButtonDown(0)
					)
					{
						bHome = false;
						MoveCamera.bStopped = false;
						
						state = bState.State_PUSH;
					
						if(xStage.bUnlimitMode)
							unlimit_controller.bRun = true;
					}
					else
						return;
				}
			break;
			}
			
			case bState.State_IDLE:
				break;
			case bState.State_PUSH:
				break;
				
				
			case bState.State_DEAD:
			{
				GameObject birdPlayer = GameObject.Find("BirdPlayer");
				
		        // Every death except a bolt moves the object named "BirdPlayer" back by move_speed
		        // per second.
		        if( deadType != DeadType.dead_FALL_BOLT && birdPlayer != null && me != null){
		        	xMaster.Move(birdPlayer.gameObject, -Time.deltaTime * me.move_speed, 0, 0);
		    	}
				switch(deadType)
				{
					case DeadType.dead_FALL_BOLT:
					{
					
						// A bolt death holds for half a second, since counter grows 2 per second
						// and passes 1 after 0.5 s. It then becomes a fall.
						counter += Time.deltaTime*2;
						
						if(counter > 1){
							deadType = DeadType.dead_FALL_DOWN;
						}
						else{
							return;
						}
					}
					break;
					// Fall deaths spin 10 degrees per frame and then break into the shared
					// movement, so gravity drops the bird.
					case DeadType.dead_FALL_DOWN:
					{
						xMaster.Rotate(birdPlayer,0,0,10,Space.World);
					}
					break;
					case DeadType.dead_FALL_ROLL:
					{
						xMaster.Rotate(birdPlayer,0,0,10,Space.World);
					}
						break;
					case DeadType.dead_WHEEL:
					{
					
						// deadCounter rises 5 per second and is clamped at 1 after 0.2 s. It
						// drives scale through 1 + 0.3 × RangePer. The sprite turns black and
						// loses 0.304 alpha per frame, so from full alpha it vanishes within four
						// frames. The branch returns before movement.
						if(deadCounter < 1 ){
							deadCounter+= Time.deltaTime*5;
							if(deadCounter > 1)
							deadCounter = 1;
						}
						
						transform.localScale = new Vector3(1.0f + 0.3f* xMath.RangePer(0,1,4,deadCounter),
																		1.0f + 0.3f* xMath.RangePer(0,1,4,deadCounter),1.0f);
						
						birdPlayer.GetComponent<tk2dSprite>().color =
						new Color(0, 0, 0,birdPlayer.GetComponent<tk2dSprite>().color.a - 0.0304f*10);
					}
						return;
					case DeadType.dead_BOOM:
					{
					
						// The bird moves along the angle Bird measured between obstacle and bird,
						// while Bird.hitter moves the opposite way at a rate scaled by hitCounter
						// capped at 1.
						float zAngle = dead_boom_angle;
						
						xMaster.MoveByAngle(birdPlayer,zAngle,xMath.RangePerDef(1,0.3f));
						
						Bird.hitCounter += Time.deltaTime;
						xMaster.MoveByAngle(Bird.hitter,zAngle+180,xMath.RangePerDef(3,Bird.hitCounter < 1?Bird.hitCounter:1)*Time.deltaTime);
					}
						return;
						
				}
				
				break;
			}
		}
		
		
		{
			clipName_ = _clipName;
			
			if(!stop_main.bShow && state != bState.State_WP && state != bState.State_DEAD)
			{
				// A flap needs a press while isUpper is false, and release clears it, so holding
				// the button gives a single flap.
				if(!isUpper)
				{
					if(Input.GetKeyDown(KeyCode.Space)
					|| Input.GetMouseButtonDown(0)
					)
					{
						DRARIRAGoogle.Add_Achievement(ACH_TYPE.FlapCount, 1);
						
						stop_btn.setHide();
						xMusic.me.PlaySound(xStage.me.s_flap[UnityEngine.Random.Range(0,3)]);
						
						isUpper = true;
						_velocity.y = jumpPower * GetBirdJumpPower(bird_select.main_bird);
						
						transform.Translate(new Vector3 (0, jumpDirectMove/100, 0));
						StartCoroutine(wait_uppder());
					}
				}
				else
				{
					if(Input.GetKeyUp(KeyCode.Space)
					|| Input.GetMouseButtonUp(0)
					)
					{
						isUpper = false;
					}
				}
			}
			// With the defaults, 5 × 7 = 35 units per second of downward speed is added each
			// second, times the gravity multiplier, so a coin bird gains 28. Fall speed is capped
			// at -20.
			_velocity.y -= gravityPower * gravitySpeed  * Time.deltaTime * GetBirdGravityPower(bird_select.main_bird);
			
			if(_velocity.y < -20)
				_velocity.y = -20;
			
			
			
			// Tilt is removed around the move and then restored. Position gets _velocity ×
			// deltaTime plus a fixed move_speed × xData.FRAME each frame, which is not scaled by
			// deltaTime.
			nowAngle = transform.rotation.eulerAngles.z;
			transform.Rotate(0,0,-nowAngle);
			transform.position += _velocity * Time.deltaTime;
			transform.position += new Vector3(move_speed * xData.FRAME, 0, 0);
			transform.Rotate(0,0,nowAngle);
			
			
			nowAngle = transform.rotation.eulerAngles.z;
			// While rising, the bird tilts toward +jumpAngle, and angles near 360 count as small
			// negatives. While falling within ±jumpAngle, it turns down at 100° per second.
			if(_velocity.y > 0)
			{
				transform.Rotate(0,0,((nowAngle < jumpAngle?(jumpAngle - nowAngle):360.0f + jumpAngle - nowAngle)/100) *  Time.deltaTime *10.0f,Space.Self);
				if(nowAngle < jumpAngle)
				{
					transform.Rotate(0,0,((jumpAngle - nowAngle)/2)* Time.deltaTime*100,Space.Self);
				}
				else
				if(nowAngle >= 360 - jumpAngle)
				transform.Rotate(0,0,((390 - nowAngle)/2)* Time.deltaTime*100,Space.Self);
			}
			else
			if(nowAngle > -jumpAngle+360 || (nowAngle >= 0 && nowAngle <= jumpAngle))
			{
				//180downdirect
				transform.Rotate(0,0,-100*Time.deltaTime,Space.Self);  
			}
			// Angles between jumpAngle and 180 snap to jumpAngle, and those between 180 and
			// 360-jumpAngle snap to -jumpAngle. With the default of 15, the tilt stays within
			// ±15°.
			nowAngle = transform.eulerAngles.z;
			if(jumpAngle < nowAngle && nowAngle < 180)
			{
				transform.Rotate(0, 0, -(nowAngle - jumpAngle),Space.Self);
			}
			if(180 < nowAngle && nowAngle < 360-jumpAngle)
			{
				transform.Rotate(0, 0, (360-jumpAngle - nowAngle),Space.Self);
			}
		}
		
		{
			// Replays the clip only when the two names differ.
			if(_clipName != clipName_)
				SetClip(clipName_);
		}
		
	}
	
		private float nowAngle;
		GameObject b;
}
