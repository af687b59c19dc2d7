/*
 * Blinks the new chapter icon. setWork, which does nothing until Start sets me, starts the loop or
 * zeroes the sprite alpha. Update runs counter at 2 per second up to 2.1, then 5 per second up to
 * 4, about 1.4 s per blink.
 */
using UnityEngine;

public class newChapter : MonoBehaviour {
	
	public bool bAlive;
	public static newChapter me;
	public static void setWork(bool flag){
		
		if(me==null) return;
		
		if(flag){
			me.counter=0;	
			me.bAlive=true;					
		}else{
			me.bAlive=false;
			SpriteRenderer img=me.GetComponent<SpriteRenderer>();
			img.color=new Color(img.color.r,img.color.g,img.color.b,0);		
		}
	}
		
	void Start () {
		me=this;	
		xStage.checkShowNewChapterIcon();
	}
	
	float counter;
	
	void Update () {
		if(bAlive){
			if(counter<2.1f) counter+=Time.deltaTime*2;
			else counter+=Time.deltaTime*5;
			if(counter<4) xMaster.SetAlphaDirect(base.gameObject,xMath.RangePerDef(1,counter));
			else {
				xMaster.SetAlphaDirect(base.gameObject,0);
				counter=0;
			}			
		}
	}
}
