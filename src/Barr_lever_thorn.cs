/*
 * Drives an obstacle whose set part rotates when its child Barr_lever fires. resetData shifts this
 * object left by LeverPosFromCenter and puts the lever that far right at y ±2.7. It picks ±90 as
 * the turn, restores set to the angle read in Start, and re-arms the child lever. OnLever starts
 * DoLever, which turns set by 100 * speed degrees per second until angle_count covers |angle|,
 * then snaps it to angle.
 */
using UnityEngine;
using System.Collections;

public class Barr_lever_thorn : MonoBehaviour {
	public float angle = -90;
	
	public float speed = 1;

	public GameObject lever_unlimit;

	private float base_angle;

	float angle_count;
	
	float counter;
	
	public GameObject set;
	
	public void resetData(float LeverPosFromCenter, bool bTop) {
		
		angle_count = 0;
		counter = 0;
		
		xMaster.Move(gameObject, -LeverPosFromCenter, 0, 0);
		
		xMaster.setPosX(lever_unlimit.gameObject, LeverPosFromCenter);
		
		xMaster.setPosY(lever_unlimit.gameObject, bTop ? 2.7f : -2.7f);
		angle = bTop ? 90 : -90;
		
		xMaster.SetAngle(set.gameObject, new Vector3(0, 0, base_angle));
		// 135 or 45 degrees is the lever's resting pose for the top or bottom placement. The lever
		// then swings by ±90 from its own z angle.
		xMaster.SetAngle(GetComponentInChildren<Barr_lever>().lever.gameObject, new Vector3(0, 0, bTop ? 135 : 45));
			
		GetComponentInChildren<Barr_lever>().isGet = false;
		GetComponentInChildren<Barr_lever>().angle = angle;
		GetComponentInChildren<Barr_lever>().base_angle = 
			GetComponentInChildren<Barr_lever>().gameObject.transform.eulerAngles.z;
	}
	
	public void OnLever() {
		if (set != null) {
			StartCoroutine(DoLever());
		}
	}

	IEnumerator DoLever() {
		float move_tick = 0.1f;
		
		counter = 0;
		
		for (;;) {
			move_tick = Time.deltaTime * 100 * speed;
			
			angle_count += move_tick;
			
			// With speed 1 and angle 90, this takes about 0.9 s.
			if (angle_count < (angle > 0 ? angle : -angle)) {
				xMaster.Rotate(set.gameObject, 0, 0, angle > 0 ? move_tick : -move_tick, Space.Self);
			} else {
				xMaster.SetAngle(set.gameObject, 0, 0, angle);
				break;
			}
			
			yield return null;
		}
	}

	void Start () {
		base_angle = set.transform.eulerAngles.z;
	}
}
