/*
 * Spins the object about the world z axis every frame and replays the fan sound each time the
 * clip's length has passed in real time.
 */
using UnityEngine;

public class Barr_fan : MonoBehaviour {
	public bool isClockRotation = true;
	public float speed = 100;
	
	float prev;
	
	void Update () {
		if (isClockRotation) {
			// The two delta times summed times 0.4 give about 0.8 * speed degrees per second when
			// they are equal.
			xMaster.Rotate(gameObject, 0, 0, -speed * (Time.smoothDeltaTime + Time.deltaTime) * .4f, Space.World);
		} else {
			xMaster.Rotate(gameObject, 0, 0, speed * (Time.smoothDeltaTime + Time.deltaTime) * .4f, Space.World);
		}
		
		if (xMusic.me != null && xMusic.me.s_b_fan != null && Time.realtimeSinceStartup - prev > xMusic.me.s_b_fan.length) {
			xMusic.PlayEffectSensitive(gameObject, xMusic.me.s_b_fan);
			
			prev = Time.realtimeSinceStartup;
		}
	}
}
