/*
 * Slides its object across each time it is enabled. It moves in from x 20 to 0 and raises every
 * child sprite's alpha to 1. After a short hold at 0 it calls mFadeInComplete if set, then moves
 * out to x -20 and destroys itself.
 */
using System;
using UnityEngine;
using System.Collections;

public class fade_chapter : MonoBehaviour {
	
	float base_pos;
	float dest_pos;
	public Action mFadeInComplete;
	
	void OnEnable(){
		StartCoroutine(fade());
	}
	
	SpriteRenderer temp;
	float counter=0;
	IEnumerator fade(){
		base_pos=20;
		dest_pos=0;
		
		counter=0;
		while(true){
			// At 3 per second this pass takes about 0.33 s; counter 0.5 puts x at 20*(1-0.5)=10.
			counter+=Time.deltaTime*3.0f;
			if(counter<1) xMaster.setPosX(base.gameObject,base_pos*(1-counter));
			else {
				
				//체인지스프라이어ㅡㅌ
				SpriteRenderer[] lt=base.GetComponentsInChildren<SpriteRenderer>();
				for(int i=0;i<lt.Length;i++){
					temp=lt[i];
					lt[i].color=new Color(temp.color.r,temp.color.g,temp.color.b,1);	
				}
				break;	
			}
			
			yield return null;				
		}
		
		counter=0;
		while(true){
			counter+=Time.deltaTime*20f;
			// dest_pos is 0 here, so x stays at 0; at 20 per second this pass only delays about
			// 0.05 s before the callback.
			if(counter<1) xMaster.setPosX(base.gameObject,dest_pos*xMath.RangePerDef(1,counter));
			else break;
			
			yield return null;				
		}
		if( mFadeInComplete != null ) mFadeInComplete();
		
		base_pos=0;
		dest_pos=-20;
		
		counter=0;
		while(true){
			counter+=Time.deltaTime*3.0f;
			if(counter<1) {
				xMaster.setPosX(base.gameObject,dest_pos*counter);
				SpriteRenderer[] lt=base.GetComponentsInChildren<SpriteRenderer>();
				for(int i=0;i<lt.Length;i++){
					temp=lt[i];
				}				
			}else break;
			
			yield return null;				
		}			
		
		
		Destroy(gameObject);
	}
	
}
