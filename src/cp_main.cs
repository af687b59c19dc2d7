/*
 * Drives the checkpoint popup. Start drops the popup 10 units, records where the title and buttons
 * rest, pushes them 5 units offscreen and parents the popup to the camera. Update then slides them
 * in or out according to the static state and counter. Buttons and setShowFlip set that state.
 * Since both fields are static, whichever code sets them steers every instance.
 */
using UnityEngine;

public class cp_main : MonoBehaviour
{
	
	public static bool bShow = false;
	
	
	public GameObject title;
	public GameObject btn_x;
	public GameObject btn_unlock;
	
	
	public static float counter;
	public static cp_State state;
	
	private float pos_title;
	private float pos_btn_x;
	private float pos_btn_unlock;
	
	
	public static void setShowFlip(){
		// The direction comes from bShow, which changes only when a slide finishes. Calling this
		// mid-slide repeats the direction of the last finished move. counter is not reset here; it
		// relies on being 0 after each finished slide.
		if(bShow == true) {state = cp_State._out; BirdMove.state = bState.State_WAIT;}
		else state = cp_State._in;
	}
	
	
	void Start () {
		xMaster.Move(gameObject, 0.0f, -10.0f, 0.0f);
		
		// Rest positions are captured before the offsets so both slides aim at them.
		pos_title = title.transform.position.y;
		pos_btn_x = btn_x.transform.position.x;
		pos_btn_unlock = btn_unlock.transform.position.x;
		
		xMaster.Move(title.gameObject, 0.0f, 5.0f, 0.0f);
		xMaster.Move(btn_x.gameObject, -5.0f, 0.0f, 0.0f);
		xMaster.Move(btn_unlock.gameObject, 5.0f, 0.0f, 0.0f);
		
		

		transform.parent = Camera.main.transform;
		
		counter = 0.0f;
		state = cp_State._wait;
	}
	
	void Update () {
		
		switch(state){
		case cp_State._wait:
			break;
		case cp_State._in:
			// deltaTime plus smoothDeltaTime is about twice the frame time, so at a steady frame
			// rate a slide lasts about half a second.
			counter += Time.deltaTime + Time.smoothDeltaTime;
			
			if(counter < 1.0f){
				// The 5-unit offset scales by (1 - RangePerDef), reaching 0 when RangePerDef
				// reaches 1, which matches the snap below.
				xMaster.setPosY(title.gameObject, pos_title + 5.0f * (1.0f - xMath.RangePerDef(1, counter)));
				xMaster.setPosX(btn_x.gameObject, pos_btn_x - 5.0f * (1.0f - xMath.RangePerDef(1, counter)));
				xMaster.setPosX(btn_unlock.gameObject, pos_btn_unlock + 5.0f * (1.0f - xMath.RangePerDef(1, counter)));
				
			}
			else{
				
				
				xMaster.setPosY(title.gameObject, pos_title);
				xMaster.setPosX(btn_x.gameObject, pos_btn_x);
				xMaster.setPosX(btn_unlock.gameObject, pos_btn_unlock);
				
				
				// Back to waiting; bShow records that the popup is now visible.
				state = cp_State._wait;
				bShow = true;
				counter = 0.0f;
				
			}
			
			break;
		case cp_State._out:
			counter += Time.deltaTime + Time.smoothDeltaTime;
			
			if(counter < 1.0f){
				xMaster.setPosY(title.gameObject, pos_title + 5.0f * xMath.RangePerDef(1, counter));
				xMaster.setPosX(btn_x.gameObject, pos_btn_x - 5.0f * xMath.RangePerDef(1, counter));
				xMaster.setPosX(btn_unlock.gameObject, pos_btn_unlock + 5.0f * xMath.RangePerDef(1, counter));
			}
			else{
				
				
				// Final offscreen positions: title 5 up, close button 5 left, unlock button 5
				// right.
				xMaster.setPosY(title.gameObject, pos_title + 5.0f);
				xMaster.setPosX(btn_x.gameObject, pos_btn_x - 5.0f);
				xMaster.setPosX(btn_unlock.gameObject, pos_btn_unlock + 5.0f);
				
				state = cp_State._wait;
				bShow = false;
				counter = 0.0f;
			}
			
			break;
			
		}
	}
	
	/// <summary>
	/// Unlike the buttons, this does not reset BirdMove.state.
	/// </summary>
	public static void setStateOut(){
		counter = 0.0f;
		state = cp_State._out;
	}
}
