/*
 * Runs the sliding character-select panel as a static state machine. setShow places the panel 10
 * units above the camera, clears and centres the fade overlay, switches to _in and calls
 * hideBanner(false). In _in, Update fades the overlay in while counter goes from 0 to 1, then
 * lowers back to the camera's y from 1 to 2. On finishing, it starts fall, refreshes the three
 * cost labels and parents the panel to the camera. setHide switches to _out, which raises back,
 * fades the overlay out and destroys the panel.
 */
using UnityEngine;
using System.Collections;

public enum select_State
{
	_wait,
	_in,
	_out
}

public class select_main : MonoBehaviour
{
	/// <summary>
	/// These statics point at the newest panel, because Start overwrites them. setShow and setHide
	/// therefore need Start to have run.
	/// </summary>
	public static GameObject me = null;
	
	public static bool bShow = false;
	public static GameObject _fade;
	
	public GameObject fade;
	public GameObject back;
	public GameObject capture;
	
	public static float counter;
	/// <summary>
	/// Static, so it outlives a destroyed panel. Start does not reset it, so a new panel begins in
	/// whatever state the last one left.
	/// </summary>
	public static select_State state;
	
	public static bool bDownComplete = false;

	
	float pos_base;
	
	public static void setShow()
	{
		// Blocks a second setShow while entering. A call made during _out switches straight to
		// _in.
		if(state == select_State._in) return;
		
		xMaster.setPosXw(me.gameObject, Camera.main.gameObject.transform.position.x);
		xMaster.setPosYw(me.gameObject, Camera.main.gameObject.transform.position.y + 10.0f);
		
		xMaster.SetAlphaDirect(_fade.gameObject, 0);
		xMaster.setPosXw(_fade.gameObject, Camera.main.gameObject.transform.position.x);
		xMaster.setPosYw(_fade.gameObject, Camera.main.gameObject.transform.position.y);
		
		state = select_State._in;
		Prime31.AdMobAndroid.hideBanner(false);
	}
	
	public static void setHide()
	{
		xMaster.setPosXw(me.gameObject, Camera.main.gameObject.transform.position.x);
		xMaster.setPosYw(me.gameObject, Camera.main.gameObject.transform.position.y + 10.0f);
		
		state = select_State._out;
	}
	
    void Start ()
    {
		counter = 0;
	
		StopAllCoroutines();
		me = gameObject;
		bShow = false;
		_fade = fade;
		
		bDownComplete = false;
		
		xMaster.setPosX(gameObject, 0);
		xMaster.setPosY(gameObject, 10);
		
		xMaster.SetAlphaDirect(fade.gameObject, 0);
		
		pos_base = 0;
		
		xMaster.setPosXw(gameObject, 0);
		xMaster.setPosYw(gameObject, 10);
    }
    
    void Update ()
    {
		switch(state)
		{
			case select_State._wait:
			
				break;
		
			case select_State._in:
			
				// Each of the two entry phases takes 1/(8·xData.FRAME) frames.
				counter += 8 * xData.FRAME;
				
				if(counter < 1)
				{
					xMaster.SetAlphaDirect(fade.gameObject, 1.0f*xMath.RangePerDef(1, counter));
				}
				else if(counter < 2)
				{
					// Back starts 10 above the camera and is lowered by 10 scaled through
					// RangePerDef while counter runs from 1 to 2.
					xMaster.setPosYw(back.gameObject, Camera.main.transform.position.y+10.0f - 10.0f*xMath.RangePerDef(1, counter-1));
				}
				else
				{
					xMaster.setPosYw(back.gameObject, Camera.main.transform.position.y);
					
					state = select_State._wait;
					
					bShow = true;
					counter = 0;
					
					StartCoroutine(fall());
					
					GameObject.Find("cost_0").GetComponent<select_cost>().showNow(0);
					GameObject.Find("cost_1").GetComponent<select_cost>().showNow(1);
					GameObject.Find("cost_2").GetComponent<select_cost>().showNow(2);
					
					// Once parented to the camera, the panel stays fixed on screen if the camera
					// moves.
					transform.parent = Camera.main.transform;
					if(GameObject.Find("UI_select_back") != null)
					{
						GameObject.Find("UI_select_back").gameObject.transform.parent = Camera.main.transform;
					}
					
				}
				
				break;
		
			case select_State._out:
			
			// hideBanner(true) is called on every frame of the _out phase, not just once.
			Prime31.AdMobAndroid.hideBanner(true);
				counter += 2.0f * xData.FRAME;
				
				if(counter < 1)
				{
					// The exit phases advance by 2·FRAME, a quarter of the entry rate. Here
					// counter-1 runs from -1 to 0.
					xMaster.setPosYw(back.gameObject, Camera.main.transform.position.y+10.0f + 10.0f*xMath.RangePerDef(1, counter-1));
				}
				else if(counter < 2)
				{
					xMaster.SetAlphaDirect(fade.gameObject, 1.0f - 1.0f*xMath.RangePerDef(1, counter-1));
				}
				else
				{
					state = select_State._wait;
					
					bShow = false;
					counter = 0;
					
					GameObject.Destroy(gameObject);
				}
				
				break;
		}
    }
    
    /// <summary>
    /// Drops capture in two bounces. step starts at 2, so the first bounce offsets it by up to 0.2
    /// and the second by up to 0.1. Each bounce lasts 2/15 of a second, since counter gains 15 per
    /// second up to 2. After the second bounce it sets bDownComplete and stops.
    /// </summary>
    IEnumerator fall()
    {
		int step = 2;
		
		// This local counter hides the static one, so fall runs independently of Update's phases.
		float counter = 0;
		while(true)
		{
			counter += Time.deltaTime * 15;
			if(counter < 2)
			{
				xMaster.setPosYw(capture.gameObject, Camera.main.transform.position.y+0.5f+step*0.1f*xMath.RangePerDef(1, counter));
			}
			else
			{
				xMaster.setPosYw(capture.gameObject, Camera.main.transform.position.y+0.5f);
				
				if(--step > 0)
				{
					counter = 0;
				}
				else
				{
					bDownComplete = true;
					
					break;
				}
			}
			
			yield return null;
		}
	}
}
