/*
 * Animates three tutorial pointers in a loop driven by the static step. A step of -1 fades them to
 * 0.3 alpha. Steps 0-2 pop each pointer in turn through popPointer. The third pop ending sets step
 * 4, which fades all of them out and returns step to -1. create replaces any instance that already
 * exists. Outside chapter 0 the pointers are removed after one cycle instead of looping.
 */
using UnityEngine;
using System.Collections;

public class tuto_pointer : MonoBehaviour {
	public GameObject[] pointer;
	
	/// <summary>
	/// Static, so a new instance starts at whatever step the last one left; the fade-out resets it
	/// to -1.
	/// </summary>
	public static int step = -1;
	
	public static void create(){
		delete();
		
		
		Instantiate(Resources.Load("_prefabs/_eff/tuto_pointers"));
				
		
		mode_main.refresh_pointer();
	}
	
	public static void delete(){
		// Finds the instance by its default clone name, so only one copy is removed per call.
		GameObject obj = GameObject.Find("tuto_pointers(Clone)");
		if(obj != null){
			Destroy(obj.gameObject);
		} 
	}
	
	// Use this for initialization
	void Start () {
		StartCoroutine(StartC());
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	IEnumerator StartC () {
		
		float counter = 0.0f;
		
		while(true){
			
			// counter runs at 1.2× real time, so the pop thresholds 0.1, 0.433 and 0.767 fall
			// about 0.083, 0.36 and 0.64 seconds after the fade-in.
			counter += Time.deltaTime * 1.2f;
			
			if(step == -1){
				xMaster.SetScale(pointer[0].gameObject, 1.0f, 1.0f, 1.0f);
				xMaster.SetScale(pointer[1].gameObject, 1.0f, 1.0f, 1.0f);
				xMaster.SetScale(pointer[2].gameObject, 1.0f, 1.0f, 1.0f);
				xMaster.SetAlphaDirect(pointer[0].gameObject, 0.0f);	
				xMaster.SetAlphaDirect(pointer[1].gameObject, 0.0f);	
				xMaster.SetAlphaDirect(pointer[2].gameObject, 0.0f);	
				
				float c = 0.0f;
				while(true){
					// At 4× speed the fade-in takes a quarter second.
					c += Time.deltaTime * 4;
					if(c < 1.0f){
						
						for(int i=0 ; i<3 ; i++)
							xMaster.SetAlphaDirect(pointer[i].gameObject, 0.3f * xMath.RangePerDef(1, c));
						
						yield return null;
					}else{
						// counter is reset so the pop thresholds count from the end of the
						// fade-in.
						counter = 0;
						step = 0;
						
						break;
					}	
				}
				
			}
			
			if(step == 0){
				if(counter > 0.1f){
					
					step += 1;
					StartCoroutine(popPointer(1));
				}
				
				
			}
			else if(step == 1){
				
				if(counter > 0.1f + 0.33333334f){
					step += 1;
					StartCoroutine(popPointer(2));
				}
				
				
				
			}
			else if(step == 2){
				
				if(counter > 0.1f + 0.33333334f + 0.33333334f){
					step += 1;
					StartCoroutine(popPointer(3));
				}
				
				
				
			}
			else if(step == 3){
				
			}
			else if(step ==4){
				
				
				// Pauses 0.3 seconds after the last pop before the fade-out.
				yield return new WaitForSeconds( 0.3f );	
				
				if(xStage.cur_chapter != 0)	delete();
				
				float c = 0.0f;
				while(true){
					
					// At 2× speed the fade-out takes half a second.
					c += Time.deltaTime * 2.0f;
					if(c < 1.0f){
						for(int i=0 ; i<3 ; i++)
							xMaster.SetAlphaDirect(pointer[i].gameObject, 0.3f * (1.0f - c));
						
						yield return null;
					}else{
						break;	
					}
				}
				
				if(xStage.cur_chapter != 0)	delete();
				
				
				counter = 0;
				step = -1;
			}
			
			
			yield return null;
		}
	}
	
	IEnumerator popPointer (int n) {
		// Converts the 1-based argument to an index into pointer.
		n-=1;
		
		float alpha = 0.0f;
		float size = 0.0f;
		float counter = 0.0f;
		
		while(true){
			counter += Time.deltaTime;
			
			if(counter < 1.0f){
				
				// Scale is 0.4 plus 0.6 × (1 - tension) and ends at 0.4, matching the snap below;
				// alpha ends at 0.3 the same way.
				size = 0.4f + 0.6f * (1.0f - xMath.RangePerTension(0.0f, 1.0f, 1, counter, 0.0f));
				xMaster.SetScale(pointer[n].gameObject, size, size, 1.0f);

				
				
				alpha = 0.30f + 0.20f * (1.0f - xMath.RangePerTension(0.0f, 1.0f, 1, counter, 0.0f));
				xMaster.SetAlphaDirect(pointer[n].gameObject, alpha);
				
				
			}else{
				xMaster.SetScale(pointer[n].gameObject, 0.4f, 0.4f, 1.0f);
				
				xMaster.SetAlphaDirect(pointer[n].gameObject, 0.30f);
				
				
				// Only the third pointer ending moves the loop on to the fade-out.
				if(n == 2) step = 4;
				
				break;	
			}
			
			// Outside chapter 0 the pointers are moved to x -100 and the pop ends after its first
			// frame.
			if(xStage.cur_chapter != 0) {
				xMaster.setPosXw(gameObject, -100.0f);
				break;
			}
			
			yield return null;
			
			
			
		}
	}
	
	
}
