/*
 * Builds an overlay with replay and share buttons that pops in with a squash-and-stretch sequence
 * and can shrink away again. ep_main.create spawns it from a prefab only while
 * ep_btn_record.bRecord is set, places it relative to the camera, and calls setShowFlip, which
 * picks _in or _out from bShow. Update then advances the static counter and, inside _in, a step
 * index, resetting counter to 0 between steps. The replay and share buttons only play the click
 * sound, and the record button toggles bRecord and its on/off sprites.
 */
using UnityEngine;

public enum ep_main_State{
	_wait,
	_in,
	_out,
};

public class ep_btn_record : xUIButton {
	
	public GameObject rc_on;
	public GameObject rc_off;

	/// <summary>
	/// Read by ep_main.create; while false, no overlay is spawned.
	/// </summary>
	public static bool bRecord = false;
	
	/// <summary>
	/// Resets the record flag and destroys this button's own object.
	/// </summary>
	void Start(){
		bRecord = false;
		Destroy(gameObject);
		return;

	}
	
	void onClick()
	{
		// Toggling works only while BirdMove.bHome is true; otherwise the click is ignored without
		// the sound.
		if(BirdMove.bHome == false)
		{
			return;
		}
		
		xMusic.me.PlaySound(mode_main.me.s_button);
		
		bRecord = !bRecord;
		if(bRecord){
			rc_on.gameObject.SetActive(true);
			rc_off.gameObject.SetActive(false);	
			
		}
		else{
			rc_on.gameObject.SetActive(false);
			rc_off.gameObject.SetActive(true);	
		
		}		
	
	}
	
}

public class ep_btn_replay : xUIButton {
	
	void onClick()
	{
		xMusic.me.PlaySound(mode_main.me.s_button);
	}
	
}

public class ep_btn_share : xUIButton {
	
	void onClick()
	{
		xMusic.me.PlaySound(mode_main.me.s_button);
	}
	
}

public class ep_main : MonoBehaviour
{
	public GameObject btn_replay;
	public GameObject btn_share;
	
	public static ep_main me;
	public static bool bShow;
	
	public static float counter;
	public static ep_main_State state;

	private float pos_base;
	
	private float size;
	
	private int step;
	
	/// <summary>
	/// True places the overlay at the camera with fixed button offsets; false offsets the prefab's
	/// own position by the camera.
	/// </summary>
	public static bool isDeadCall = true;

	public static void create(bool isDead){

		if(ep_btn_record.bRecord == false){
	
			return;
		}
	
		isDeadCall = isDead;
		GameObject obj = Instantiate(Resources.Load("_prefabs/_ui/UI_everyplay")) as GameObject;
		
		if(isDeadCall)
		{
			// The double cast drops z, so the overlay sits at the camera's x and y with z 0.
			obj.transform.position = (Vector3)(Vector2)Camera.main.transform.position;
			xMaster.setPosXw(obj.GetComponent<ep_main>().btn_replay.gameObject,Camera.main.transform.position.x + 1.8f - 2.432605f);
			xMaster.setPosYw(obj.GetComponent<ep_main>().btn_replay.gameObject,Camera.main.transform.position.y - 2.0f);
		
			xMaster.setPosXw(obj.GetComponent<ep_main>().btn_share.gameObject,Camera.main.transform.position.x + 3.25f - 2.432605f);
			xMaster.setPosYw(obj.GetComponent<ep_main>().btn_share.gameObject,Camera.main.transform.position.y - 2.01f);
		
		}
		else
		{
			// Adds only the camera's x and y, keeping the prefab's own z.
			obj.transform.position += (Vector3)(Vector2)Camera.main.transform.position;
		}
		
		// Forcing bShow false makes setShowFlip choose _in here.
		bShow = false;
		setShowFlip();
	}
	
	static public void setShowFlip()
	{
		if(bShow){
			state = ep_main_State._out;
		}
		else{
			state = ep_main_State._in;
		}

	}
		
	void Start()
	{
		me = this;
		
		step = 0;
		bShow = false;
		
		xMaster.SetScale(btn_replay.gameObject,0,0,1);
		xMaster.SetScale(btn_share.gameObject,0,0,1);
				
	}
	
	void Update()
	{
		switch(state)
		{
		case ep_main_State._wait:
			break;
		case ep_main_State._in:

			// At 60 fps this adds about 0.167 per frame, so step 0's 1.0 span takes about 6 frames
			// and each later 2.0 span about 12.
			counter += 5 * (Time.deltaTime + Time.smoothDeltaTime);

			switch(step)
			{
			// Grows both buttons from the zero scale set in Start up to full size.
			case 0:
				
				
				size = xMath.RangePerDef(4,counter);
				if(counter < 1.0f){				
					xMaster.SetScale(btn_replay.gameObject,size,size,1);
					xMaster.SetScale(btn_share.gameObject,size,size,1);
				}
				else{
					xMaster.SetScale(btn_replay.gameObject,1.0f,1.0f,1);
					xMaster.SetScale(btn_share.gameObject,1.0f,1.0f,1);
					
					counter = 0;
					step++;
				}
				break;
			
			// Steps 1 and 2 stretch x against y in opposite directions, scaled by 0.1 and then
			// 0.06 of the xMath.RangePerDef value.
			case 1:
				
				size = 0.1f * xMath.RangePerDef(1,counter);
				if(counter < 2.0f){
				xMaster.SetScale(btn_replay.gameObject,1.0f + size,1.0f - size,1);
				xMaster.SetScale(btn_share.gameObject,1.0f + size,1.0f - size,1);
				}
				else{
					xMaster.SetScale(btn_replay.gameObject,1.0f,1.0f,1);
					xMaster.SetScale(btn_share.gameObject,1.0f,1.0f,1);
					counter = 0;
					step++;
				}
				break;
				
			case 2:
				
				size = 0.06f * xMath.RangePerDef(1,counter);
				if(counter < 2.0f){
				xMaster.SetScale(btn_replay.gameObject,1.0f - size,1.0f + size,1);
				xMaster.SetScale(btn_share.gameObject,1.0f - size,1.0f + size,1);
				}
				else{
					xMaster.SetScale(btn_replay.gameObject,1.0f,1.0f,1);
					xMaster.SetScale(btn_share.gameObject,1.0f,1.0f,1);
					counter = 0;
					step++;
					state = ep_main_State._wait;
					
					bShow = true;
				}
				break;	

			case 33:
				
				size = 0.03f * xMath.RangePerDef(1,counter);
				if(counter < 2.0f){
				xMaster.SetScale(btn_replay.gameObject,1.0f + size,1.0f - size,1);
				xMaster.SetScale(btn_share.gameObject,1.0f + size,1.0f - size,1);
				}
				else{
					xMaster.SetScale(btn_replay.gameObject,1.0f,1.0f,1);
					xMaster.SetScale(btn_share.gameObject,1.0f,1.0f,1);
					counter = 0;
					step++;
					state = ep_main_State._wait;
					bShow = true;
				}
				break;										
			}
			
			break;
		
			
		// Shrinks the whole overlay rather than the buttons; at 4 times the rate it takes about 8
		// frames at 60 fps and ends at scale 0 with bShow false.
		case ep_main_State._out:
			counter += 4*(Time.deltaTime + Time.smoothDeltaTime);
			
			if(counter < 1.0f){
				
				size = xMath.RangePerDef(2,counter);

				xMaster.SetScale(gameObject,size,size,1);
				

			}
			else{
				xMaster.SetScale(gameObject,0,0,1);
			
				state = ep_main_State._wait;

				bShow = false;
				counter = 0;
			}
			break;
		}		
	}
}
