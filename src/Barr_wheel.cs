/*
 * Spins wheel around z at rotate_speed*50 degrees per second and loops a sound, restarting it only
 * after one clip length has passed.
 */
using UnityEngine;

public class Barr_wheel : MonoBehaviour {

	public GameObject wheel;
	public float rotate_speed = 3;

	float prev = 0;
	
	// Use this for initialization
	void Start () {
		rotate_speed = rotate_speed*1f;
	}
	
	// Update is called once per frame
	void Update () {
		if(wheel!=null){
			// For example, a rotate_speed of 3 gives 150 degrees per second.
			wheel.transform.Rotate(new Vector3(0,0, (rotate_speed*50) * Time.deltaTime));
			if(xMusic.me!=null && xMusic.me.s_b_fan != null){
				if(Time.realtimeSinceStartup - prev > xMusic.me.s_b_wheel.length){
					xMusic.PlayEffectSensitive(this.gameObject, xMusic.me.s_b_wheel);
					prev = Time.realtimeSinceStartup;
				}
			}
		}
	}
}
