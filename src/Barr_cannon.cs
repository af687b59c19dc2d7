/*
 * Fires balls from a coroutine that restarts itself after each shot and is launched on every
 * enable. A shot waits a random multiple of `min_interval`, optionally turns toward the chosen
 * ball's angle, squashes, spawns the ball, plays the cannon sound, then restores its scale. The
 * first `resetData` overload gives every ball the same fixed angle and speeds; the second replaces
 * the ball list and turns on aiming.
 */
using UnityEngine;
using System.Collections;

public class Barr_cannon : MonoBehaviour {
	
	public GameObject type_ball;
	public bool isAimer = false;

	public float shotPointBack;
	public float min_interval = .5f;
	
	/// <summary>
	/// Per-ball settings, serializable so they can be edited in the inspector and are passed to
	/// `Barr_cannon_ball.setAngle` at firing.
	/// </summary>
	[System.Serializable]
	public class cannon_ball {
		public int angle = 0;
		public float power = 1;
		public float speedX = 1;
		public float speedY = 1;
		public float speedGravity = 1;
	}
	public cannon_ball[] balls;
	
	public float first_interval;
	
	float counter;
	
	public bool bDirect = false;
	
	// Use this for initialization
	void Start () {
	
	}
	
	public void resetData(int _angle, float _power_x, float _power_y, float interval, bool _bDirect) {
		min_interval = interval;
		bDirect = _bDirect;
		
		foreach(cannon_ball c in balls) {
			c.angle = _angle;
			c.speedX = _power_x;
			c.speedY = _power_y;
		}
		isAimer = false;
	}
	
	public void resetData(float interval, cannon_ball[] _balls) {
		balls = _balls;
		min_interval = interval;
		bDirect = false;
		isAimer = true;
	}
	
	void OnEnable() {
		StartCoroutine(shot());
	}
	
	/// <summary>
	/// Counts consecutive single-interval waits, so quick shots cannot run on indefinitely.
	/// </summary>
	int chain_count = 0;
	
	IEnumerator shot() {
		
		// 처음만 딜레이 존재
		if(first_interval > 0) {
			yield return new WaitForSeconds(first_interval);
			// Setting the delay negative makes it apply only once, even across later shots and
			// re-enables.
			first_interval = -1;
		}
		
		float _interval = min_interval;
		int interval_depth = 1;
		// The integer `Random.Range(1, 3)` gives 1 or 2, and `(2, 5)` gives 2 to 4. With
		// `min_interval` 0.5, waits are 0.5 or 1.0 s. After three 0.5 s waits in a row, the next
		// wait is forced to 1.0–2.0 s.
		if(chain_count < 3) {
			interval_depth = Random.Range(1, 3);
		} else {
			interval_depth = Random.Range(2, 5);
		}
		
		if(interval_depth == 1) {
			chain_count ++;
		} else {
			chain_count = 0;
		}
		
		_interval = min_interval * interval_depth;
		
		yield return new WaitForSeconds(_interval);
		
		// 실제 발사 모드
		int index = Random.Range(0, balls.Length);
		
		if(isAimer) {
			
			float temp_angle = transform.eulerAngles.z;
			// `eulerAngles.z` lies in 0–360; shifting it to −180..180 lets it be compared with
			// signed ball angles.
			if(temp_angle > 180) temp_angle -= 360;
			
			// The turning direction is fixed once. The cannon then rotates at 150 degrees per
			// second until it reaches 65% of the ball's angle and snaps there. For an angle of 40,
			// it stops at 26.
			bool bTorqueRight = temp_angle > balls[index].angle;
			
			while(true) {
				if(bTorqueRight) {
					temp_angle = transform.eulerAngles.z;
					if(temp_angle > 180) temp_angle -= 360;
					
					if(temp_angle <= balls[index].angle * .65f) {
						xMaster.SetAngle(gameObject, 0, 0, balls[index].angle * .65f);
						break;
					}
					
					xMaster.Rotate(gameObject, 0, 0, -Time.deltaTime * 150f, Space.Self);
				} else {
					temp_angle = transform.eulerAngles.z;
					if(temp_angle > 180) temp_angle -= 360;
					
					if(temp_angle >= balls[index].angle * .65f) {
						xMaster.SetAngle(gameObject, 0, 0, balls[index].angle * .65f);
						break;
					}
					
					xMaster.Rotate(gameObject, 0, 0, Time.deltaTime * 150f, Space.Self);
				}
				
				yield return null;
			}
		}
		
		// 찌그러짐
		counter = 0;
		while(true) {
			// Each phase lasts 0.1 s at this rate: first a squash, then a stretch ending at 1.1 ×
			// 1.15.
			counter += Time.deltaTime * 10;
			if(counter <  1) {
				xMaster.SetScale(gameObject,
					.95f + .15f * xMath.RangePerDef(3, counter),
					.9f + .1f * xMath.RangePerDef(3, counter),
					1);
			} else if(counter <  2) {
				xMaster.SetScale(gameObject,
					.95f + .15f * xMath.RangePerDef(4, counter - 1),
					.9f + .25f * xMath.RangePerDef(4, counter - 1),
					1);
			} else {
				xMaster.SetScale(gameObject, 1.1f, 1.15f, 1);
				break;
			}
			yield return null;
		}
		GameObject ball = Instantiate(type_ball) as GameObject;
		xMaster.setPosX(ball.gameObject, transform.position.x);
		xMaster.setPosY(ball.gameObject, transform.position.y);
		xMaster.SetAngle(ball.gameObject, 0, 0, transform.eulerAngles.z);
		// The ball starts at the cannon's position and rotation, then is pushed 1.6 +
		// `shotPointBack` along its local y so it appears at the muzzle.
		xMaster.MoveLocal(ball.gameObject, 0, 1.6f + shotPointBack, 0);
		
		ball.GetComponent<Barr_cannon_ball>().setAngle(balls[index].angle, balls[index].power, balls[index].speedX, balls[index].speedY, balls[index].speedGravity);
		ball.GetComponent<Barr_cannon_ball>().bDirect = bDirect;
		
		xMusic.PlayEffectSensitive(gameObject, xMusic.me.s_b_cannon);
		
		// 원상복귀
		counter = 0;
		while(true) {
			counter += Time.deltaTime * 10;
			if(counter <  1) {
				xMaster.SetScale(gameObject,
					1 + .1f * xMath.RangePerDef(3, counter),
					1 + .15f * xMath.RangePerDef(3, counter),
					1);
			} else {
				xMaster.SetScale(gameObject, 1, 1, 1);
				break;
			}
			yield return null;
		}
		
		// A fresh coroutine is started for the next shot instead of looping, so the cycle
		// continues until the object is disabled.
		StartCoroutine(shot());
	}
}
