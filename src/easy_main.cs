/*
 * Runs the easy-mode popup. create resets the statics, instantiates the prefab and selects the in
 * animation. Start places the popup 10 units below the camera with exit and fade transparent.
 * Update advances a static counter through two one-unit phases per direction. Going in, fade and
 * exit become opaque, then back rises to the camera's height. Going out, exit and fade become
 * transparent again, and the popup destroys itself. Later shows need create again.
 */
using UnityEngine;



public class easy_main : MonoBehaviour
{
	
	public static bool bShow = false;
	
	public GameObject exit;
	public GameObject fade;
	
	public GameObject back;
	
	
	public static float counter;
	public static easy_State state;
	
	private float pos_base;

	public static int push_index = 0;

	public static bool bSkipOK = false;

	/// <summary>
	/// bShow is cleared first so the flip below selects _in.
	/// </summary>
	public static void create(){
		counter = 0.0f;
		bShow = false;
		
		Instantiate(Resources.Load("_prefabs/_ui/UI_popup_easy_mode"));
		
		
		
		setShowFlip();
	}
	
	public static void setShowFlip(){
		if(bShow == true) state = easy_State._out;
		else state = easy_State._in;
	}
	
	
	void Start () {
		xMaster.setPosX(gameObject, Camera.main.gameObject.transform.position.x);
		xMaster.setPosY(gameObject, Camera.main.gameObject.transform.position.y - 10.0f);
		
		xMaster.SetAlphaDirect(exit.gameObject, 0.0f);
		xMaster.SetAlphaDirect(fade.gameObject, 0.0f);
		xMaster.Move(fade.gameObject, 0.0f, 10.0f, 0.0f);
		
		
		
		pos_base = Camera.main.transform.position.y;
		
		
		
		// bShow is still false here, so this selects _in again.
		setShowFlip();
	}
	
	
	void Update () {
		
		switch(state){
		case easy_State._wait:
			break;
		case easy_State._in:
			
			// At 60 fps deltaTime and smoothDeltaTime are each about 0.0167, so counter gains
			// about 0.1 per frame and each phase takes about 10 frames.
			counter += 3.0f * (Time.deltaTime + Time.smoothDeltaTime);
			if(counter < 1.0f){
				
				
				
				xMaster.SetAlphaDirect(fade.gameObject, 1.0f * xMath.RangePerDef(1, counter));
				xMaster.SetAlphaDirect(exit.gameObject, 1.0f * xMath.RangePerDef(1, counter));
				
			}
			else if(counter < 2.0f){
				
				
				
				// Subtracting 1 restarts the easing for the second phase; back moves from 10 below
				// the camera up to the camera.
				xMaster.setPosYw(back.gameObject, Camera.main.transform.position.y - 10.0f + 10.0f * xMath.RangePerDef(1, counter - 1.0f));
				
			}
			else{
				
				
				// Snaps to the camera's height in case the last frame overshot.
				xMaster.setPosYw(back.gameObject, Camera.main.transform.position.y);
				
				
				state = easy_State._wait;
				bShow = true;
				counter = 0.0f;
				
			}
			
			break;
		case easy_State._out:
			counter += 3.0f * (Time.deltaTime + Time.smoothDeltaTime);
			
			if(counter < 1.0f){
				
				
				
				
				xMaster.setPosYw(back.gameObject, Camera.main.transform.position.y - 10.0f - 10.0f * xMath.RangePerDef(1, counter - 1.0f));
				
			}
			else if(counter < 2.0f){
				
				
				
				
				xMaster.SetAlphaDirect(exit.gameObject, 1.0f * (1.0f - xMath.RangePerDef(1, counter - 1.0f)));
				xMaster.SetAlphaDirect(fade.gameObject, 1.0f * (1.0f - xMath.RangePerDef(1, counter - 1.0f)));
			}
			else{
				
				counter = 0.0f;
				state = easy_State._wait;
				bShow = false;
				// counter, state and bShow are static, so they are reset before the object is
				// destroyed.
				Destroy(gameObject);
				
			}
			
			break;
			
		}
	}
}
