/*
 * Slides an exit confirmation in and out. setShowFlip, called by the no button and the Escape
 * handler, picks the in or out state from bShow. Update then animates the fade, title and buttons
 * until counter reaches 1, returns to _wait and records the new bShow. state, counter and bShow
 * are static, so every instance shares them.
 */
using UnityEngine;

public class exit_game : MonoBehaviour {
	
	public GameObject title;
	public GameObject btn_yes;
	public GameObject btn_no;
	public GameObject fade;
	
	public static float counter=0;	
	public static exit_State state=exit_State._wait;
	float pos_base;
	float pos_title;
	float pos_btn_yes;	
	float pos_btn_no;
	public static bool bShow=false;
	
	/// <summary>
	/// bShow changes only when an animation finishes, so a call during a slide-in leaves it sliding
	/// in.
	/// </summary>
	public static void setShowFlip(){
		if(bShow){
			state=exit_State._out;
		}else{
			state=exit_State._in;	
		}
		
	}
	
	// Use this for initialization
	void Start () {
		
		xMaster.Move(base.gameObject,0,-10,0);
		// The resting y positions are read before the title is moved up 10 and the buttons down
		// 10, so Update can slide them back to exactly these values.
		pos_title=title.transform.position.y;
		pos_btn_yes =btn_yes.transform.position.y;
		pos_btn_no  =btn_no.transform.position.y;
		
		xMaster.Move(title.gameObject,0,10,0);
		xMaster.Move(btn_yes.gameObject,0,-10,0);
		xMaster.Move(btn_no.gameObject,0,-10,0);
		
		base.transform.parent=Camera.main.transform;	
		counter=0;
		state=exit_State._wait;
	}
	
	// Update is called once per frame
	void Update () {
		
		switch(state){
			case exit_State._wait:
				break;
			case exit_State._in:
				// Adds twice the sum of deltaTime and smoothDeltaTime, about 0.067 per frame at 60
				// fps, so the slide-in takes roughly 15 frames while the fade rises to 0.5.
				counter+=2.0f*(Time.deltaTime+Time.smoothDeltaTime);
				if(counter<1){
					xMaster.SetAlphaDirect(fade.gameObject,counter*0.5f);
					xMaster.setPosY(title.gameObject	,pos_title	+10-10*xMath.RangePerDef(1,counter));
					xMaster.setPosY(btn_yes.gameObject 	,pos_btn_yes-10+10*xMath.RangePerDef(1,counter));
					xMaster.setPosY(btn_no.gameObject	,pos_btn_no	-10+10*xMath.RangePerDef(1,counter));
				}else{
					xMaster.SetAlphaDirect(fade.gameObject,0.5f);
					state=exit_State._wait;					
					bShow=true;
					counter=0;
				}
				
				break;
				
			case exit_State._out:
				// This is half the slide-in rate, so the slide-out takes roughly 30 frames at 60
				// fps.
				counter+=1.0f*(Time.deltaTime+Time.smoothDeltaTime);
				if(counter<1){
					xMaster.SetAlphaDirect(fade.gameObject,0.5f-counter*0.5f);
					xMaster.setPosY(title.gameObject	,pos_title		+ 10*xMath.RangePerDef(1,counter));
					xMaster.setPosY(btn_yes.gameObject	,pos_btn_yes	- 10*xMath.RangePerDef(1,counter));
					xMaster.setPosY(btn_no.gameObject	,pos_btn_no		- 10*xMath.RangePerDef(1,counter));
				}else{
					xMaster.SetAlphaDirect(fade.gameObject,0.0f);
					state=exit_State._wait;
					bShow=false;
					counter=0;
				}
				
				break;
		}
	}
}
