/*
 * Drives the in-game pause button and its companion object in_ui_pause_btn; a click asks stop_main
 * to open the pause dialog. setShow and setHide act only in _wait and when bShow allows it. They
 * set the state and start go, which slides this button 2 units in or out over a third of a second.
 * At the same time go moves the companion up or down by 1.2 from its start Y, sy. In unlimited
 * mode the companion is a new empty GameObject instead of one from the UI_pause prefab.
 */
using UnityEngine;
using System.Collections;

public enum stop_btn_State
{
	_wait,
	_in,
	_out
}

public class stop_btn : xUIButton
{
	/// <summary>
	/// When true, go leaves this button's x alone on the way in; it is still moved on the way out.
	/// </summary>
	public static bool bResult = false;
	
	
	public static bool bShow = true;
	/// <summary>
	/// Starts false and is not changed here; while it is false, go runs its animation loop.
	/// </summary>
	bool bLockPosition = false;
	
	public static stop_btn me;
	float sx, sy;
	
	GameObject pause_btn;
	
	public static float counter;
	public static stop_btn_State state;
	
	void onClick()
	{
		stop_main.state = stop_State._in;
	}
	
    void Start ()
    {
		bResult = false;
		bShow = true;
		state = stop_btn_State._wait;
		
		if(xStage.bUnlimitMode)
		{
			pause_btn = new GameObject("in_ui_pause_btn");
		}
		else
		{
			Instantiate(Resources.Load("_prefabs/_ui/UI_pause"));
			pause_btn = GameObject.Find("in_ui_pause_btn");
		}
		
		me = this;
		
		xMaster.setPosX(gameObject, 5.0f);
		xMaster.setPosY(gameObject, 2.6f);
		// sx is this button's x after it is placed at 5. sy is the companion's y, read after the
		// prefab has been created.
		sx = gameObject.transform.position.x;
		sy = pause_btn.gameObject.transform.position.y;
		
		GetComponent<BoxCollider>().size = new Vector3(1.3f, 2.0f, 0.2f);
    }
    
    public static void setShow()
    {
		if(!bShow && state == stop_btn_State._wait)
		{
			state = stop_btn_State._in;
			
			if(me != null) me.StartCoroutine(me.go());
		}
	}
	
	
	public static void setHide()
	{
		if(bShow && state == stop_btn_State._wait)
		{
			state = stop_btn_State._out;
			
			if(me != null) me.StartCoroutine(me.go());
		}
	}
	
    public IEnumerator go ()
    {
		counter = 0;
		
		bool bBreak = false;
		
		if(!bLockPosition)
		{
			while(true)
			{
				switch(state)
				{
					case stop_btn_State._wait:
						break;
					
					case stop_btn_State._in:
					
						counter += Time.deltaTime * 3;
						if(counter < 1)
						{
							if(!bResult)xMaster.setPosX(gameObject, sx + 2.0f - 2.0f*xMath.RangePerDef(1, counter));
							
							// Companion moves to a Y of 2.6 or lower are skipped.
							if(sy - 1.2f + 1.2f*xMath.RangePerDef(1, counter) > 2.6f)
							{
								xMaster.setPosY(pause_btn.gameObject, sy - 1.2f + 1.2f*xMath.RangePerDef(1, counter));
							}
						}
						else
						{
							if(!bResult)xMaster.setPosX(gameObject, sx);
							xMaster.setPosY(pause_btn.gameObject, sy);
							
							state = stop_btn_State._wait;
							
							bShow = true;
							
							bBreak = true;
						}
						break;
					
					case stop_btn_State._out:
					
						counter += Time.deltaTime * 3;
						if(counter < 1)
						{
							xMaster.setPosX(gameObject, sx + 2.0f*xMath.RangePerDef(1, counter));
							if(sy - 1.2f*xMath.RangePerDef(1, counter) > 2.6f)
							{
								xMaster.setPosY(pause_btn.gameObject, sy - 1.2f*xMath.RangePerDef(1, counter));
							}
						}
						else
						{
							xMaster.setPosX(gameObject, sx + 2.0f);
							if(sy - 1.2f >= 2.6f) xMaster.setPosY(pause_btn.gameObject, sy - 1.2f);
							
							state = stop_btn_State._wait;
							
							bShow = false;
							
							bBreak = true;
						}
						break;
				}
				
				// Whenever the companion's local Y falls below 2.6, it is forced to 3.8 on that
				// frame.
				if(pause_btn.gameObject.transform.localPosition.y < 2.6f)
				{
					xMaster.setPosY(pause_btn.gameObject, 3.8f);
				}
				
				// bBreak lets the frame that sets the final position finish before the loop exits.
				if(bBreak) break;
				
				yield return null;
			}
		}
	}
}
