/*
 * Plays a one-off light burst. Start zeroes the scale of the base and both patterns. The show
 * coroutine then runs two timed passes, driving their alpha and scale from one shared per value
 * while the patterns counter-rotate. It ends by zeroing the scales, asking xStage to recheck the
 * new chapter icon and destroying its own object.
 */
using UnityEngine;
using System.Collections;

public class eff_stage_light : MonoBehaviour {

	public GameObject eff_base;
	public GameObject eff_pattern1;
	public GameObject eff_pattern2;
	
	float counter=0;
	float per;
	/// <summary>
	/// Each pass adds Time.deltaTime*speed to counter until it reaches 1, so a pass lasts about
	/// 1/1.16 ≈ 0.86 s and the whole effect about 1.7 s.
	/// </summary>
	float speed=1.16f;
	// Use this for initialization
	void Start () {
		counter=0;
		xMaster.SetScale(eff_base.gameObject,0,0,1);
		xMaster.SetScale(eff_pattern1.gameObject,0,0,1);
		xMaster.SetScale(eff_pattern2.gameObject,0,0,1);
		StartCoroutine(show());
	}
	
	
	
	IEnumerator show()
	{		
		counter=0;
		while(counter<1){
			
			counter+=Time.deltaTime*speed;
			per =xMath.RangePerDef(1,counter);
			
			xMaster.SetAlphaDirect(eff_base.gameObject,per);
			xMaster.SetAlphaDirect(eff_pattern1.gameObject,per);
			xMaster.SetAlphaDirect(eff_pattern2.gameObject,per);
			
			xMaster.SetScale(eff_base.gameObject,per,per,1);
			// pattern1 gets 1.2 times the scale of the other two, so it stays the largest
			// throughout.
			xMaster.SetScale(eff_pattern1.gameObject,per*1.2f,per*1.2f,1);
			xMaster.SetScale(eff_pattern2.gameObject,per,per,1);
			
			// pattern1 turns by -60*deltaTime and pattern2 by +20*deltaTime each frame, so they
			// spin opposite ways at different rates.
			xMaster.Rotate(eff_pattern1.gameObject,0,0,-Time.deltaTime*60,Space.Self);
			xMaster.Rotate(eff_pattern2.gameObject,0,0, Time.deltaTime*20,Space.Self);
			
			yield return null;
		}
		
		counter=0;
		while(counter<1){
			
			counter+=Time.deltaTime*speed;
			// The second pass restarts counter and uses mode 2 of RangePerDef; the same per still
			// drives alpha, scale and rotation.
			per = xMath.RangePerDef(2,counter);
			
			
			xMaster.SetAlphaDirect(eff_base.gameObject,per);
			xMaster.SetAlphaDirect(eff_pattern1.gameObject,per);
			xMaster.SetAlphaDirect(eff_pattern2.gameObject,per);
			
			xMaster.SetScale(eff_base.gameObject,per,per,1);
			xMaster.SetScale(eff_pattern1.gameObject,per*1.2f,per*1.2f,1);
			xMaster.SetScale(eff_pattern2.gameObject,per,per,1);
			
			xMaster.Rotate(eff_pattern1.gameObject,0,0,-Time.deltaTime*60,Space.Self);
			xMaster.Rotate(eff_pattern2.gameObject,0,0, Time.deltaTime*20,Space.Self);
			yield return null;
		}
		xMaster.SetScale(eff_base.gameObject,0,0,1);
		xMaster.SetScale(eff_pattern1.gameObject,0,0,1);
		xMaster.SetScale(eff_pattern2.gameObject,0,0,1);
		
		
		xStage.checkShowNewChapterIcon();
		
		
		Destroy(gameObject);
		
	}
}
