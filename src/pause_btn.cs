/*
 * Pause button that freezes the game on touch-down by setting Time.timeScale to 0, showing
 * pause_play_btn and a half-transparent backdrop, and moving itself upward; pause_play_btn later
 * reverses each of these steps.
 */
using UnityEngine;

public class pause_btn : xUIButton {
	
	public GameObject pause_play_btn;
	public GameObject pause_back;
	
	public void onTouchDown()
	{
		
		// Touches are ignored while the bird is dead or the game is already paused.
		if(Bird.bDead)
		{
			return;
		}
		if(xStage.bPause){
			return;
		}
		
		if(gameObject.transform.localPosition.y + 2.0f >= 2.6f){
			xMaster.Move(gameObject,0,2,0);
		}
		
		xStage.bPause = true;
		
		Time.timeScale = 0.0f;
		
		xMaster.SetAlphaDirect(this.pause_play_btn.gameObject,1.0f);
		xMaster.SetAlphaDirect(pause_back.gameObject,0.5f);
		this.pause_play_btn.GetComponent<BoxCollider>().center = new Vector3(0,0,0);
		
		if(gameObject.transform.localPosition.y < 2.6f){
			xMaster.setPosY(gameObject,3.8f);
		}		
		
	}
	
	void onClick()
	{
		
	}
	
	void Update()
	{
		
		if(MoveCamera.bStopped){
			
			if(gameObject.transform.localPosition.y < 2.6f){
				xMaster.setPosY(gameObject,3.8f);
			}
		}
		
	}
	

}
