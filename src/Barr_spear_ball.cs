/*
 * Runs a row of spears in b one after another through a thrust, hold and retract cycle. Each spear
 * has its own step and counter slot, and a step of -1 means idle. Start arms only the first spear.
 * When a spear finishes waiting, it moves the shared index now one place, wrapping around, and
 * starts that spear at step 0. The timings of the steps use shot_speed, except the retract step,
 * which uses back_speed.
 */
using UnityEngine;

public class Barr_spear_ball : MonoBehaviour {

	public GameObject[] b;
	bool isActive = false;
	int now;
	float[] counter;
	int[] step;

	public float shot_speed = 1f;
	public float wait_time = 0.5f;
	public float back_speed = 1f;
	public bool bRotateRight = true;
	public float length = 1f;

	// Use this for initialization
	void Start () {
		// b must hold at least one spear, because step[0] is set below.
		step = new int[b.Length];
		counter = new float[b.Length];
		for(int i=0; i<b.Length; i++){
			step[i] = -1;
			counter[i] = 0;
		}
		now = 0;
		step[0] = 0;
		isActive = true;
	}

	// Update is called once per frame
	void Update () {
		if(isActive == false){
			return;
		}
		for(int i=0; i<b.Length; i++){
			switch(step[i]){
			case 0:
				counter[i]+=Time.deltaTime * 12f*shot_speed;
				if(counter[i]<1){
					xMaster.setPosY(b[i].gameObject,length*1f*xMath.RangePerTension(0,1,4,counter[i],0.2f));
				}else{
					xMaster.setPosY(b[i].gameObject,length*1f);
					step[i]++;
					counter[i] = 0;
				}
				break;
			case 1:
				counter[i]+=Time.deltaTime * 6f*shot_speed;
				if(counter[i]<1){
					xMaster.setPosY(b[i].gameObject,length*1f+length*1f*0.2f*xMath.RangePerDef(1,counter[i]));
				}else{
					xMusic.PlayEffectSensitive(gameObject,xMusic.me.s_b_spear_ball);
					// counter is not reset here, so step 2 continues from about 1 and runs on
					// until 2.
					step[i]+=1;
				}
				break;
			case 2:
				counter[i]+=Time.deltaTime * 6f*shot_speed;
				if(counter[i]<2){
					// This holds the spear just under its 20% overshoot while the counter runs
					// from 1 to 2.
					xMaster.setPosY(b[i].gameObject,length*1f+length*1f*0.2f-length*1f*0.05f*xMath.RangePerDef(1,counter[i]));
				}else{
					counter[i] = 0;
					step[i]+=1;
				}
				break;
			case 3:
				counter[i]+=Time.deltaTime;
				if(counter[i]>=wait_time){
					counter[i] = 0;
					step[i]++;
					// With three spears and bRotateRight set, the order of spears is 0, 2, 1, 0.
					if(bRotateRight){
						now--;
						if(now<0){
							now = b.Length-1;
						}
					}else{
						now++;
						if(now>b.Length-1){
							now = 0;
						}
					}
					// With a single spear, now comes back to itself, and this overwrites the
					// step++ above, so that spear restarts at step 0 without retracting.
					step[now] = 0;
				}
				break;
			case 4:
				counter[i]+=Time.deltaTime * 8f*back_speed;
				if(counter[i]<1){
					// This slides the spear from length down to a rest height of 0.2.
					xMaster.setPosY(b[i].gameObject,0.2f+(length-0.2f)*(1f-xMath.RangePerDef(1,counter[i])));
				}else{
					xMaster.setPosY(b[i].gameObject,0.2f+0);
					counter[i] = 0;
					step[i] = -1;
				}
				break;
			}
		}

	}

}
