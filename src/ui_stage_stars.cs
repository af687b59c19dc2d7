/*
 * Shows one stage button's state. initMain restarts show, which reads this stage's saved stars,
 * shows a lock for a negative count, pops up to three stars in turn and fades in the hard mode
 * medal when earned. A stage just cleared gets a light effect and a slow pop, then
 * res_main.bClearFlag is cleared so this plays once.
 */
using UnityEngine;
using System.Collections;

public class ui_stage_stars : MonoBehaviour {

	public int nStageIndex;
	public GameObject[] rotate;//외부에서 제어용
	public GameObject[] scale;//외부에서 제어용
	
	public GameObject lock_icon;
	public GameObject hard_medal;
	public GameObject eff_ok;
	public GameObject eff_no;
	bool bEnd;
	bool bShow=false;
       
    float counter=0;
    int count=0;
    
    int nStarMax=0;
	
	public void setStar(int num){
		bShow=true;
		nStarMax=num;
	}
	
	public void initMain()
	{
		bShow=false;
		// Stopping first keeps a single show running on this button.
		StopAllCoroutines();
		StartCoroutine(show());
	}
	
	public IEnumerator show(){			
			
			// If the last show did not finish, it waits one frame before resetting; a finished one
			// restarts at once.
			if(bEnd==false){			
				yield return null;				
			}else{								
				bEnd=false;
			}
			
			
			
			counter=0;
			count =0;
			
			nStarMax=0;
			for(int i=0;i<3;i++){
				xMaster.SetScale(scale[i].gameObject,0,0,1);
			}
			xMaster.SetAlphaDirect(hard_medal.gameObject,0);
			
			bEnd=false;
			nStarMax=xStage.getStageStar(xStage.cur_chapter,nStageIndex);
			
			if(nStarMax>3) nStarMax=3;
			
			// Stage 1 never shows the lock, since its negative count is raised to 0.
			if (nStageIndex == 1 && nStarMax < 0) {
				nStarMax = 0;
			}

			if(nStarMax==0){
				xMaster.setPosY(eff_ok.gameObject,-10);
				xMaster.setPosY(eff_no.gameObject,0);
			}else{
				xMaster.setPosY(eff_ok.gameObject,0);
				xMaster.setPosY(eff_no.gameObject,-10);			
			}
			
			
			// A negative count means locked: the lock rises at 6 per second, about 0.17 s;
			// otherwise it drops at 4 per second, about 0.25 s.
			if(nStarMax<0){				
				while(true){
					yield return null;
					xMaster.AddAlphaDirect(lock_icon.gameObject,6*Time.deltaTime);
					if(xMaster.GetAlphaDirect(lock_icon.gameObject)>=0.99f) break;
				}	
				xMaster.SetAlphaDirect(lock_icon.gameObject,1);
			}else{
				while(true){
					yield return null;
					xMaster.AddAlphaDirect(lock_icon.gameObject,-4*Time.deltaTime);				
					if(xMaster.GetAlphaDirect(lock_icon.gameObject)<=0) break;
				}
				xMaster.SetAlphaDirect(lock_icon.gameObject,0);				
			}

			
			if(nStarMax<=0)
			{
				for(int i=0;i<3;i++){
					xMaster.SetScale(scale[i].gameObject,0,0,1);
				}
				yield break;
			}
			
			if(res_main.nCurClearStageIndex==nStageIndex)
			{
				if(res_main.bClearFlag)
				{
					
					GameObject _btn =GameObject.Find("btn_stage"+res_main.nCurClearStageIndex);
					if(_btn==null)
					{
					}
					else
					{
						// The light effect is loaded from Resources at the button's position; a
						// missing button or prefab only skips it, and the 1.5 s wait still runs.
						GameObject tempObject=Resources.Load("_prefabs/_eff/eff_stage_light")as GameObject;
						
						if(tempObject==null)
						{
							
						}
						else
						{
							GameObject open_light=Instantiate(tempObject)as GameObject;
							open_light.transform.position=_btn.transform.position;
						}
					}
				
					yield return new WaitForSeconds(1.5f);				
					
				}
			}

			counter=0;
			count=0;
			
			bShow=true;
			while(true){			
				// Keeps count within indexes 0 to 2 used for the three stars.
				if(count>2) break;
				
				if(bShow){				
					// A stage not just cleared jumps counter to 8.01, so each star is set to full
					// size on its own frame. The cleared stage grows at 20 per second: a 0.05 s
					// pop then 0.35 s more, about 0.4 s per star.
					if(res_main.nCurClearStageIndex!=nStageIndex) counter=8.01f;
					else{
						if(res_main.bClearFlag==false) counter=8.01f;											
					}

					//별사이즈
					counter+=Time.deltaTime*20;
					if(counter<8){
						if(counter<=1) {
							xMaster.SetScale(scale[count].gameObject,xMath.RangePerDef(1,counter),xMath.RangePerDef(1,counter),1.2f);
						}
						else {
							xMaster.SetScale(scale[count].gameObject,1+0.2f*xMath.RangePerDef(1,counter),1+0.2f*xMath.RangePerDef(1,counter),1);
						}
					}
					else{			
						counter=0;
						xMaster.SetScale(scale[count].gameObject,1,1,1);
						
						count++;
						if(count>=nStarMax){
							count=0;
							
							if(res_main.nCurClearStageIndex==nStageIndex){
								if(res_main.bClearFlag){									
									res_main.bClearFlag=false;																	
								}						
							}						
							break;
						}
						
					}
				}else break;
				yield return null;				
			}			
			counter=0;			
			if(xStage.getHardModeClear(xStage.cur_chapter,nStageIndex)==1){			
				while(true){	
					counter+=Time.deltaTime*1;
					if(counter<=1)xMaster.SetAlphaDirect(hard_medal.gameObject,xMath.RangePerDef(1,counter));
					else {
						xMaster.SetAlphaDirect(hard_medal.gameObject,1);		
						break;
					}
					yield return null;
				}			
			}
			bEnd=true;			
			yield break;				
	}
		
	void Start () {		
		initMain();
	}
	
	void Update () {
	
	}
}
