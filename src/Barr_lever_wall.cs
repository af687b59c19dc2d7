/*
 * Drives a wall whose set part rotates when its child Barr_lever fires. Placement and re-arming in
 * resetData match the thorn variant. Start puts top and bot at ±distance on x. DoLever plays the
 * rotate sound and turns set by 5 * speed degrees per second until angle_count covers |angle|.
 */
using UnityEngine;
using System.Collections;

public class Barr_lever_wall : MonoBehaviour {
	public GameObject lever_unlimit = null;
	
	
	public float angle = 90;
	
	public float speed = 1;
	
	public float distance = 2.5f;
	
	
	private float base_angle;
	
	public GameObject set;
	
	public GameObject top;
	public GameObject bot;
	
	float quake_count = 0;
	float angle_count = 0;
	float counter;
	
	public float quake_depth = 0.01f;
	
	public void resetData(float LeverPosFromCenter, bool bTop) {
		
		angle_count = 0;
		counter = 0;
		
		xMaster.Move(gameObject, -LeverPosFromCenter, 0, 0);
		
		xMaster.setPosX(lever_unlimit.gameObject, LeverPosFromCenter);
		
		xMaster.setPosY(lever_unlimit.gameObject, bTop ? 2.7f : -2.7f);
		angle = bTop ? 90 : -90;
		
		xMaster.SetAngle(set.gameObject, new Vector3(0, 0, base_angle));
		xMaster.SetAngle(GetComponentInChildren<Barr_lever>().lever.gameObject, new Vector3(0, 0, bTop ? 135 : 45));
			
		GetComponentInChildren<Barr_lever>().isGet = false;
		GetComponentInChildren<Barr_lever>().angle = angle;
		GetComponentInChildren<Barr_lever>().base_angle = 
			GetComponentInChildren<Barr_lever>().gameObject.transform.eulerAngles.z;
	}
	
	public void OnLever() {
		if (set != null && top != null && bot != null) {
			StartCoroutine(DoLever());
		}
	}
	
	IEnumerator DoLever() {
		xMusic.PlayEffectSensitive(gameObject, xMusic.me.s_b_rotate_wall);
		
		float move_tick = 0.1f;
		
		counter = 0;
		
		for (;;) {
			// move_tick is always positive, so the wall turns the same way whatever the sign of
			// angle. With speed 1, 90 degrees takes about 18 s.
			move_tick = 5f * Time.deltaTime * 1 * speed;
			
			angle_count += move_tick;
			
			if (angle_count < (angle > 0 ? angle : -angle)) {
				xMaster.Rotate(set.gameObject, 0, 0, move_tick, Space.Self);
			} else {
				// There is no final snap: the last partial tick is skipped, so the total turn
				// stays just short of |angle|.
				break;
			}
			
			yield return null;
		}
	}
	
	
	private void OnDisable() {
	}
	
	void Start () {
		base_angle = set.transform.eulerAngles.z;
		
		if (top != null) {
			xMaster.setPosX(top.gameObject, distance);
		}
		
		if (bot != null) {
			xMaster.setPosX(bot.gameObject, -distance);
		}
    }
}
