/*
 * Each frame turns this marker by 500*deltaTime about y and places it and Stage_Skip by the
 * highest reached stage. A starred final stage of the chapter lifts the marker from -1.55 to
 * -1.25, and chapter 0 turns skip 90 degrees.
 */
using UnityEngine;

public class ui_cur_stage : MonoBehaviour {
	
	GameObject skip;
	float x_skip;
	
	float counter=0;
	float x=-6.52f;
	float pos_base=-1.25f;
	void Start () {
		pos_base=base.gameObject.transform.position.y;
		skip=GameObject.Find("Stage_Skip");
		x_skip=skip.transform.position.x;
	}
	
	void Update () {		
		counter+=Time.deltaTime*4;
		xMaster.Rotate(base.gameObject,0,500*Time.deltaTime,0,Space.Self);
		int n =xStage.getMaxStage();
		// Slots are 1.45 apart from x -6.52, so stage 3 gives -2.17; skip sits one slot back from
		// its starting x.
		xMaster.setPosX(base.gameObject,x+n*1.45f);
		xMaster.setPosX(skip.gameObject,x_skip+(n-1)*1.45f);
		
		if(n==xStage.STAGE_COUNT_IN_CHAPTER[xStage.cur_chapter] && xStage.getStageStar(xStage.cur_chapter,n)>=1) xMaster.setPosY(base.gameObject,-1.25f);
		else xMaster.setPosY(base.gameObject,-1.25f-0.3f);
		
		if(xStage.cur_chapter==0)
		{				
			if(skip.transform.localEulerAngles.y==0) xMaster.SetAngle(skip.gameObject,0,90,0);			
		}
		else 
		{
			if(skip.transform.localEulerAngles.y!=0f) xMaster.SetAngle(skip.gameObject,0,0,0);
		}
		
	}
}
