/*
 * Animates the pause dialog through a static state shared with the pause buttons. Start records
 * the resting Y of the title and both buttons. It then moves the title 10 up and the buttons 10
 * down and parents the dialog to the camera. When stop_btn, stop_btn_no or setShowFlip set the
 * state to _in or _out, Update moves the pieces toward or away from their resting Y. It also
 * brings the fade alpha to 0.5 or 0 and sets bShow when done.
 */
using UnityEngine;

public enum stop_State
{
	_wait,
	_in,
	_out
}

public class stop_main : MonoBehaviour
{
	public static bool bShow = false;
	
	public GameObject title;
	public GameObject btn_yes;
	public GameObject btn_no;
	public GameObject fade;
	
	public static float counter;
	public static stop_State state;
	
	float pos_base, pos_title, pos_btn_yes, pos_btn_no;
	
	public static void setShowFlip()
	{
		if(bShow)
		{
			state = stop_State._out;
		}
		else
		{
			state = stop_State._in;
		}
	}
	
    void Start ()
    {
		// The whole dialog is lowered by 10 before the resting Y values are read, so those values
		// already include this shift.
		xMaster.Move(gameObject, 0, -10.0f, 0);
		
		pos_title = title.transform.position.y;
		pos_btn_yes = btn_yes.transform.position.y;
		pos_btn_no = btn_no.transform.position.y;
		
		xMaster.Move(title.gameObject, 0, 10.0f, 0);
		xMaster.Move(btn_yes.gameObject, 0, -10.0f, 0);
		xMaster.Move(btn_no.gameObject, 0, -10.0f, 0);
		
		transform.parent = Camera.main.transform;
		
		counter = 0;
		
		bShow = false;
		state = stop_State._wait;
    }
    
    void Update ()
    {
		switch(state)
		{
			case stop_State._wait:
				
				break;
		
			case stop_State._in:
				
				// At a steady 60 fps, deltaTime plus smoothDeltaTime is about 2/60 per frame.
				// Entry then adds 4/60 and takes about 15 frames, while exit adds 2/60 and takes
				// about 30.
				counter += 2.0f * (Time.deltaTime + Time.smoothDeltaTime);
				if(counter < 1)
				{
					// Alpha reaches 0.5 at counter 1, matching the value set when the phase ends.
					xMaster.SetAlphaDirect(fade.gameObject, counter*0.5f);
					
					xMaster.setPosY(title.gameObject, pos_title+10.0f-10.0f*xMath.RangePerDef(1, counter));
					xMaster.setPosY(btn_yes.gameObject, pos_btn_yes-10.0f+10.0f*xMath.RangePerDef(1, counter));
					xMaster.setPosY(btn_no.gameObject, pos_btn_no-10.0f+10.0f*xMath.RangePerDef(1, counter));
					xMaster.setPosXw(fade.gameObject, Camera.main.transform.position.x);
				}
				else
				{
					xMaster.setPosXw(fade.gameObject, Camera.main.transform.position.x);
					xMaster.SetAlphaDirect(fade.gameObject, 0.5f);
					
					state = stop_State._wait;
					
					bShow = true;
					counter = 0;
				}
				break;
			
			case stop_State._out:
				
				counter += 1.0f * (Time.deltaTime + Time.smoothDeltaTime);
				if(counter < 1)
				{
					xMaster.SetAlphaDirect(fade.gameObject, 0.5f-counter*0.5f);
					
					xMaster.setPosY(title.gameObject, pos_title+10.0f*xMath.RangePerDef(1, counter));
					xMaster.setPosY(btn_yes.gameObject, pos_btn_yes-10.0f*xMath.RangePerDef(1, counter));
					xMaster.setPosY(btn_no.gameObject, pos_btn_no-10.0f*xMath.RangePerDef(1, counter));
					xMaster.setPosXw(fade.gameObject, Camera.main.transform.position.x);
				}
				else
				{
					xMaster.setPosXw(fade.gameObject, Camera.main.transform.position.x);
					xMaster.SetAlphaDirect(fade.gameObject, 0);
					
					state = stop_State._wait;
					
					bShow = false;
					counter = 0;
				}
				break;
		}
    }
}
