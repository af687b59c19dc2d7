/*
 * Handles a lever that, on first trigger contact, sends "OnLever" to target and animates itself.
 * OnLever swings the lever from base_angle to base_angle + angle over about 0.5 s, then recoils it
 * three times by up to 5% of angle. Meanwhile lever_base turns at 50 degrees per second until
 * lever_temp_time reaches lever_base_time. The coroutine ends when both are done. isGet keeps the
 * lever from firing twice until something clears it.
 */
using UnityEngine;
using System.Collections;

public class Barr_lever : MonoBehaviour {
	public float unlimit_lever_angle = 0;
	
	public bool bQuake;
	
	public GameObject target;
	
	public float base_angle = 0;

	public float angle = -90;
	
	public GameObject lever;
	public GameObject lever_base;
	public float lever_base_time = 1f;
	private float lever_temp_time = 0f;
	
	public bool isGet;
	
	int step;

	float counter = 0;
	

	void Start () {
		lever_temp_time = 0;
		
		base_angle = transform.eulerAngles.z;
		
		unlimit_lever_angle = lever.transform.localEulerAngles.z;
		
	}
	
	void Update () {
	}
	
	void OnTriggerEnter (Collider hit) {
		if (!isGet) {
			isGet = true;

			target.SendMessage("OnLever");
			StartCoroutine(OnLever());
		}
	}
	
	IEnumerator OnLever () {
		if (bQuake) {
			MoveCamera.setQuake(20, 1.5f);
		}
		
		xMusic.PlayEffectSensitive(gameObject, xMusic.me.s_b_lever);
		
		bool bBreak = false;
		
		step = 0;
		
		counter = 0;
		for (;;) {
			lever_temp_time += Time.deltaTime;
			
			if (lever_temp_time < lever_base_time) {
				xMaster.SetAngle(lever_base.gameObject, 0, 0, lever_base.transform.eulerAngles.z + Time.deltaTime * 50);
			}
			
			counter += Time.deltaTime * 2;
			
			if (counter < 1) {
				xMaster.SetAngle(lever.gameObject, 0, 0, base_angle + angle * xMath.RangePerDef(1, counter));
			} else {
				xMaster.SetAngle(lever.gameObject, 0, 0, base_angle + angle);
				
				bBreak = true;
			}
			
			if (bBreak) {
				break;
			}
			
			yield return null;
		}
		
		// counter enters this loop at 1 or more from the swing, so the first recoil starts partway
		// through its curve.
		bool bLeverStop = false;
		
		for (;;) {
			lever_temp_time += Time.deltaTime;
			
			if (lever_temp_time < lever_base_time) {
				xMaster.SetAngle(lever_base.gameObject, 0, 0, lever_base.transform.eulerAngles.z + Time.deltaTime * 50);
			}

			if (!bLeverStop) {
				// The rate is 2, 4, then 6 per second, so counter reaches 2 in 1 s, 0.5 s, then
				// about 0.33 s.
				counter += Time.deltaTime * (step + 1) * 2;
				
				if (counter < 2) {
					// With angle -90 the lever eases back toward base by up to 4.5 degrees, then
					// snaps to base_angle + angle.
					xMaster.SetAngle(lever.gameObject, 0, 0, base_angle + angle - angle * 0.05f * xMath.RangePerDef(1, counter));
				} else {
					xMaster.SetAngle(lever.gameObject, 0, 0, base_angle + angle);
					
					if (step < 2) {
						step++;
						
						counter = 0;
					} else {
						bLeverStop = true;
					}
				}
			}
			
			if (bLeverStop && lever_temp_time >= lever_base_time) {
				break;
			}
			
			yield return null;
		}
	}
}
