/*
 * Drives the panel shown after a lost run: a per-frame state machine slides the restart and retry
 * buttons in and out sideways, and a confirmation title with yes and no buttons in and out
 * vertically. Other scripts steer it only through the static state and counter, which setShow,
 * setHide and the restart_btn_yes and restart_btn_no handlers set. Each transition runs until
 * counter passes a threshold, snaps the pieces to their end positions and falls back to _wait. bOK
 * and bShowRestart report which set of buttons is up, and the _rst_out path ends by restarting the
 * stage unless a one-shot skip flag is set.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Each value except _wait names a transition that Update animates and then leaves for _wait.
/// </summary>
public enum dead_State
{
	_wait,
	_in,
	_out,
	_out_rst_in,
	_in_rst_out,
	_rst_out,
}

public class dead_main : MonoBehaviour
{
	/// <summary>
	/// Seconds that _in waits before the buttons start sliding; the slide itself spans the next 1.0
	/// of counter.
	/// </summary>
	private const float wait_dead = 1.5f;

	public static dead_main me = null;
	
	public GameObject btn_restart;
	public GameObject btn_retry;

	public GameObject btn_yes;
	public GameObject btn_no;
	public GameObject title;

	/// <summary>
	/// Start and the restart_btn_yes and restart_btn_no handlers reset it to 0; setShow and setHide
	/// change only the state.
	/// </summary>
	public static float counter;
	public static dead_State state;
		
	/// <summary>
	/// Rest coordinates captured in Start before the pieces are pushed 5 units away; every
	/// animation interpolates between these and that offset.
	/// </summary>
	private float pos_btn_restart;
	private float pos_btn_retry;

	private float pos_btn_yes;
	private float pos_btn_no;
	private float pos_title;
	
	/// <summary>
	/// True once restart and retry have finished sliding in, false after any transition that takes
	/// them out.
	/// </summary>
	public static bool bOK;

	public static bool bShowRestart;
	/// <summary>
	/// One-shot: when set, the next _rst_out finishes without restarting the stage and hands the
	/// request to bSkipRestartRecall.
	/// </summary>
	public static bool bSkipRestartOnce;
	public static bool bSkipRestartRecall;
	
	void Start()
	{
		me = this;

		bOK = false;

		// The y rest positions read below already include this 10-unit drop.
		xMaster.Move(gameObject,0,-10,0);
		
		pos_btn_restart = btn_restart.transform.position.x;
		
		pos_btn_retry = btn_retry.transform.position.x;
		
		xMaster.Move(btn_restart.gameObject,-5,0,0);
		xMaster.Move(btn_retry.gameObject,5,-0.1f,0);
		

		
		pos_btn_yes = btn_yes.transform.position.y;
		pos_btn_no = btn_no.transform.position.y;
		pos_title = title.transform.position.y;
		
		xMaster.Move(btn_yes.gameObject,0,-5,0);
		xMaster.Move(btn_no.gameObject,0,-5,0);
		xMaster.Move(title.gameObject,0,5,0);
		
		// Assigning transform.parent keeps world position, so the panel stays where it is and then
		// follows the camera.
		transform.parent = Camera.main.transform;
		
		counter = 0;
		state = dead_State._wait;
	}
	
	static public void setShow()
	{
		state = dead_State._in;
	}
	
	static public void setHide()
	{
		state = dead_State._out;
		select_main.setHide();
	}		
	
	void Update()
	{
		switch(state)
		{
		case dead_State._wait:
			break;
			
		case dead_State._in:

			// Destroy takes effect at the end of the frame, so the rest of this case still runs
			// once.
			if(res_main.isShowing){
			
				Destroy(gameObject);
			}
	
			if(counter < wait_dead){
				counter+=Time.deltaTime;
			}
			else if(counter < (wait_dead+1.0f)){
	
				// Runs on every frame of the slide window, so select_main.setShow is called
				// repeatedly; the Find check keeps backTrans.create to one live instance.
				if(xStage.cur_chapter > 0)
				{
					select_main.setShow();
				}
				else{
				
					if(GameObject.Find("backTrans(Clone)") == null){
						backTrans.create(-2);
					}
				}
			
				// At 60 fps deltaTime and smoothDeltaTime are about 0.0167 each, so counter gains
				// about 0.083 per frame and the 1.0-wide slide lasts roughly 12 frames.
				counter += (Time.deltaTime + Time.smoothDeltaTime) * 2.5f;
			
				xMaster.setPosX(btn_restart.gameObject,pos_btn_restart - 5*(1.0f - xMath.RangePerDef(1,counter-wait_dead)));
				xMaster.setPosX(btn_retry.gameObject,pos_btn_retry + 5*(1.0f - xMath.RangePerDef(1,counter-wait_dead)));
				
				
			}
			else{
				// Snapping to the stored positions removes whatever remainder the last
				// interpolated frame left.
				xMaster.setPosX(btn_restart.gameObject,pos_btn_restart);
				xMaster.setPosX(btn_retry.gameObject,pos_btn_retry);
				
				state = dead_State._wait;
				
				bOK = true;
				
				bShowRestart = false;
	
				
				mode_main.refresh_pointer();
			}
			break;
		
			
		case dead_State._out:
			// At 60 fps counter gains about 0.033 per frame, so this slide-out takes about 30
			// frames.
			counter += Time.deltaTime + Time.smoothDeltaTime;
			
			if(counter < 1.0f){
				xMaster.setPosX(btn_restart.gameObject,pos_btn_restart - 5*xMath.RangePerDef(1,counter));
				xMaster.setPosX(btn_retry.gameObject,pos_btn_retry + 5*xMath.RangePerDef(1,counter));
			}
			else{
				xMaster.setPosX(btn_restart.gameObject,pos_btn_restart -5);
				xMaster.setPosX(btn_retry.gameObject,pos_btn_retry +5);
				
				state = dead_State._wait;
	
				bOK = false;
				
				bShowRestart = true;
			}
			break;
		// Restart and retry leave sideways while the title and yes/no buttons move onto their rest
		// positions, all driven by the same counter.
		case dead_State._out_rst_in:
			counter += Time.deltaTime + Time.smoothDeltaTime;
			
			if(counter < 1.0f){
				xMaster.setPosX(btn_retry.gameObject,pos_btn_retry + 5*xMath.RangePerDef(1,counter));
				xMaster.setPosX(btn_restart.gameObject,pos_btn_restart - 5*xMath.RangePerDef(1,counter));	

				xMaster.setPosY(btn_yes.gameObject,pos_btn_yes - 5*(1.0f - xMath.RangePerDef(1,counter)));
				xMaster.setPosY(btn_no.gameObject,pos_btn_no - 5*(1.0f - xMath.RangePerDef(1,counter)));
				xMaster.setPosY(title.gameObject,pos_title + 5*(1.0f - xMath.RangePerDef(1,counter)));	
				
			}
			else{
				xMaster.setPosX(btn_retry.gameObject,pos_btn_retry + 5);
				xMaster.setPosX(btn_restart.gameObject,pos_btn_restart - 5);

				xMaster.setPosY(btn_yes.gameObject,pos_btn_yes);
				xMaster.setPosY(btn_no.gameObject,pos_btn_no);
				xMaster.setPosY(title.gameObject,pos_title);	

				bOK = false;
		
				
				bShowRestart = true;
				
				state = dead_State._wait;
			}
			break;
		// Reverse of _out_rst_in: the confirmation pieces leave, restart and retry return, and bOK
		// ends true.
		case dead_State._in_rst_out:
			counter += Time.deltaTime + Time.smoothDeltaTime;
			
			if(counter < 1.0f){
				xMaster.setPosX(btn_restart.gameObject,pos_btn_restart - 5*(1.0f - xMath.RangePerDef(1,counter)));
				xMaster.setPosX(btn_retry.gameObject,pos_btn_retry + 5*(1.0f - xMath.RangePerDef(1,counter)));	
		
				xMaster.setPosY(btn_yes.gameObject,pos_btn_yes - 5*xMath.RangePerDef(1,counter));
				xMaster.setPosY(btn_no.gameObject,pos_btn_no - 5*xMath.RangePerDef(1,counter));
				xMaster.setPosY(title.gameObject,pos_title + 5*xMath.RangePerDef(1,counter));	
				
			}
			else{
				xMaster.setPosX(btn_restart.gameObject,pos_btn_restart);
				xMaster.setPosX(btn_retry.gameObject,pos_btn_retry);	

				xMaster.setPosY(btn_yes.gameObject,pos_btn_yes - 5);
				xMaster.setPosY(btn_no.gameObject,pos_btn_no - 5);
				xMaster.setPosY(title.gameObject,pos_title + 5);	
				
				
				bOK = true;
				bShowRestart = false;
				state = dead_State._wait;
			}
			break;
			
		// Only the title and yes/no pieces move out here, then the stage restarts.
		case dead_State._rst_out:
			counter += Time.deltaTime + Time.smoothDeltaTime;
			
			if(counter < 1.0f){
				xMaster.setPosY(btn_yes.gameObject,pos_btn_yes - 5*xMath.RangePerDef(1,counter));
				xMaster.setPosY(btn_no.gameObject,pos_btn_no - 5*xMath.RangePerDef(1,counter));
				xMaster.setPosY(title.gameObject,pos_title + 5*xMath.RangePerDef(1,counter));	
				
			}
			else{
				xMaster.setPosY(btn_yes.gameObject,pos_btn_yes - 5);
				xMaster.setPosY(btn_no.gameObject,pos_btn_no - 5);
				xMaster.setPosY(title.gameObject,pos_title + 5);	

				bOK = false;
		
				
				bShowRestart = true;
				
				state = dead_State._wait;
				
				// The pending skip is consumed and turned into bSkipRestartRecall, so one restart
				// is suppressed per setting of the flag.
				if(bSkipRestartOnce){
					
					bSkipRestartOnce = false;
					bSkipRestartRecall = true;
				}
				else{
				
					xStage.Restart();
				}
			}
		break;
		}		
	}

	/// <summary>
	/// Opens the ep_main overlay in its dead-call layout one second after the coroutine starts.
	/// </summary>
	public IEnumerator waitEPUI()
	{
		yield return new WaitForSeconds(1.0f);
		ep_main.create(true);
	}
		
}
