/*
 * Resume button whose collider is parked at x -999 until pause_btn centers it; clicking parks it
 * again, hides the pause overlay, moves pause_btn back down and restores time.
 */
using UnityEngine;

public class pause_play_btn : xUIButton {
	
	public GameObject pause_btn;
	public GameObject pause_back;

	void Start()
	{
		GetComponent<BoxCollider>().center = new Vector3(-999,0,0);
	}
	
	void onClick()
	{
		
		GetComponent<BoxCollider>().center = new Vector3(-999,0,0);
		
		
		xMaster.SetAlphaDirect(gameObject,0.0f);
		xMaster.SetAlphaDirect(pause_back.gameObject,0.0f);
		
		xMaster.Move(pause_btn.gameObject,0,-2,0);
		Time.timeScale = 1.0f;
		xStage.bPause = false;
	   
	}
}
