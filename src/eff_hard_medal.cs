/*
 * Shows the hard-mode clear medal. create resets the statics, spawns the prefab at the camera's x
 * and y and records the clear for the current chapter and stage. Start zeroes the medal's scale.
 * Update fades it in, grows it, then settles it at half scale with small pulses. After that it
 * waits and starts a twinkle effect, which OnDisable stops. The aura spins 30 degrees per second
 * in every state.
 */
using UnityEngine;




public class eff_hard_medal : MonoBehaviour
{


	public GameObject aura;
	public const float MAX_SIZE = 3.0f;
	public static float counter;
	public static eff_hard_State state;


	private GameObject eff_twinkle_star;


	private float size;
	private int step;


	public static bool bShow = false;

	public static void create(){


		counter = 0.0f;
		bShow = false;
		
		GameObject medal = (GameObject) Instantiate( Resources.Load("_prefabs/_eff/eff_hard_medal") );
		xMaster.SetAlphaDirect(medal.gameObject, 0.0f);
		// Start later overwrites this scale with 0.
		xMaster.SetScale(medal.gameObject, eff_hard_medal.MAX_SIZE, eff_hard_medal.MAX_SIZE, 1.0f);
		medal.gameObject.transform.position += (Vector3) (Vector2) Camera.main.gameObject.transform.position;
		
		setShowFlip();
		
		xStage.setHardModeClear(xStage.cur_chapter, xStage.cur_stage);
	}
	
	public static void setShowFlip(){
		
		if(bShow == true) state = eff_hard_State._out;
		else state = eff_hard_State._in;
	}
	
	
	void Start () {
		
		setShowFlip();
		
		
		
		xMaster.SetScale(gameObject, 0.0f, 0.0f, 1.0f);
		
		counter = 0.0f;
		step = 0;

	}
	
	void OnDisable(){
		shop_ad_eff.stop(eff_twinkle_star);
	}



	void Update () {
		
		switch(state){
		case eff_hard_State._wait:
			break;
		case eff_hard_State._in:
			
			// The rate grows with step, e.g. at counter 3.5 step is 3 and the rate is 7 ×
			// (deltaTime + smoothDeltaTime).
			counter += (4.0f + step * 1.0f) * (Time.deltaTime + Time.smoothDeltaTime);


			if(counter < 1.0f){
				xMaster.SetAlphaDirect(gameObject, 1.0f * xMath.RangePerDef(4, counter));
				// Peaks at 1.1 × RangePerDef, halved, so 0.55 when RangePerDef is 1.
				size = (1.0f + 0.1f) * xMath.RangePerDef(1, counter);
				size/=2.0f;
				xMaster.SetScale(gameObject, size, size, 1.0f);
			}
			else if(counter < 7.0f){
				
				step = (int) counter;

				// counter is at least 1 here, so step is at least 1; e.g. counter 2.5 gives step 2
				// and a pulse of at most 0.05.
				size = 1.0f + 
					0.1f/step * xMath.RangePerDef(1, counter);
				xMaster.SetScale(gameObject, size/2.0f, size/2.0f, 1.0f);
				
				if(xMaster.GetAlphaDirect(gameObject) < 0.99f)
					xMaster.SetAlphaDirect(gameObject, 1.0f);
				
				
			}
			else{
				xMaster.SetScale(gameObject, 1.0f/2.0f, 1.0f/2.0f, 1.0f);
				xMaster.SetAlphaDirect(gameObject, 1.0f);
				state = eff_hard_State._wait;
				bShow = true;
				counter = 0.0f;
				
				// The effect is kept in eff_twinkle_star so OnDisable can stop it.
				eff_twinkle_star = shop_ad_eff.start(gameObject.transform.position, 0.4f, 0.5f, new Vector3(0f, 0f, 1f), 0);
				xMaster.SetSortingOrder(eff_twinkle_star.gameObject, "Effect", 3);
			}
			
			break;
			
		}

		xMaster.Rotate(aura.gameObject, 0, 0, Time.deltaTime * 30, Space.Self);
		
	}
	
}
