/*
 * Character-select button: a click moves the shared capture marker above this button, shakes it,
 * records bird_index as the chosen bird, stops the previous bird animation and plays this one with
 * its sound. The static cur_played means all these buttons share one playing animation.
 */
using UnityEngine;
using tk2dRuntime.TileMap;
using System.Collections;

public class select_btn_sel_char : xUIButton {
		
	public int bird_index = 1;
		
	public GameObject bird_spr;
	
	public GameObject capture;

	public static tk2dSpriteAnimator cur_played;
	
	private IEnumerator shake()
	{
	
		float counter = 0f;
		while(true){
		
			// At 50 units per second the 8-unit span lasts about 0.16 s, after which the angle
			// returns to 0.
			counter +=  Time.deltaTime * 50;
			if(counter < 8){
		
			xMaster.SetAngle(capture.gameObject,0,0,3*xMath.RangePerDef(1,counter));
		
		
			}
			else{
			
				xMaster.SetAngle(capture.gameObject,0,0,0);
				break;
			}
			
			yield return null;
		}
	}
	
	void onClick()
	{
		capture.transform.position = new Vector3(transform.position.x,Camera.main.gameObject.transform.position.y+0.5f,0);
		StartCoroutine(shake());
		
		select_character.main_bird = bird_index;

		// Resets the previous bird to frame 0, y 0 and no rotation before switching.
		if(cur_played != null){
			cur_played.Stop();
			cur_played.SetFrame(0);
			xMaster.setPosY(cur_played.gameObject,0);
			xMaster.SetAngle(cur_played.gameObject,0,0,0);
		}
		
		cur_played = bird_spr.GetComponent<tk2dSpriteAnimator>();
		
		cur_played.Play();
			
				// Only indices 0 to 2 have a sound; any other index plays none.
				switch(bird_index)
				{
	
					case 0:
					xMusic.me.PlaySound(mode_main.me.s_bird1);
					break;
				case 1:						
					xMusic.me.PlaySound(mode_main.me.s_bird2);
					break;
				
					
				case 2:						
					xMusic.me.PlaySound(mode_main.me.s_bird3);
					break;
				}		
	}
	
}
