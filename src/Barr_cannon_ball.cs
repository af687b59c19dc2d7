/*
 * Moves a launched projectile each frame with a hand-rolled ballistic model. setAngle turns a
 * launch angle into a starting vertical term (gravity) and a horizontal speed (speedX), then sets
 * bLaunch. Update does nothing until then. After launch it lowers gravity each frame unless
 * bDirect is set, and moves the object by both terms. The object destroys itself once rounder is
 * gone or once it falls below y = -100. Start reparents it under the object named "_StageManager".
 */
using UnityEngine;

public class Barr_cannon_ball : MonoBehaviour {

	public GameObject rounder;
	private static float YPOWER = 10.0f;
	private static float XPOWER = 1.0f;
	
	private float rotate_power = 5;
	
	public bool bDirect = false;
	public bool bLaunch = false;
	
	public float gravity = 1;
	public float power = 1;
	public float speed = 1;
	public float speedX = 1;
	public float speedY = 1;
	public float speedGravity = 1;
	
	void Start () {
		// set scene to be parent
		transform.parent = GameObject.Find("_StageManager").transform;
	}
	
	public void setAngle(int angle, float _power, float _speedX, float _speedY, float _speedGravity) {
		
		// ±180 is kept as is, because % 180 would turn it into 0 (straight up). C# remainder keeps
		// the sign, so 200 becomes 20 and -200 becomes -20.
		if (angle == 180 || angle == -180) {
		} else {
			angle = angle % 180;
		}
		
		power = _power;
		
		speedX = _speedX * XPOWER;
		speedY = _speedY * XPOWER;
		speedGravity = _speedGravity * 0.5f;
		
		// Angles between 0 and 180 fire leftward (negative speedX), and negative angles fire
		// rightward. Past 90 degrees the vertical term starts negative, at a third of the
		// strength, so the ball heads downward.
		if (angle > 0 && angle != 180) {
			if (angle < 90) {
				gravity = YPOWER * power * speedY * xMath.RangePerTension(0, 1, 2, angle / 90f, 1);
			} else {
				gravity = -YPOWER / 3 * power * speedY * xMath.RangePerDef(1, (angle - 90) / 90f);
			}
		} else if (angle < 0 && angle != -180) {
			if (angle > -90) {
				gravity = YPOWER * power * speedY * xMath.RangePerTension(0, 1, 2, -angle / 90f, 1);
			} else {
				gravity = -YPOWER / 3 * power * speedY * xMath.RangePerDef(1, (-angle - 90) / 90f);
			}
		} else if (angle == 180 || angle == -180) {
			// Straight down at a third of the upward strength. The final else (angle 0) launches
			// straight up with full strength and no horizontal speed.
			gravity = -YPOWER / 3 * power * speedY;
		} else {
			gravity = YPOWER * power * speedY;
		}
		
		float x1;
		
		if (angle > 0 && angle != 180) {
			if (angle < 90) {
				x1 = xMath.RangePerTension(0, 1, 4, angle / 90f, 0);
				
				speedX = -power * speedX * XPOWER * x1;
			} else {
				speedX = -power * speedX * XPOWER * xMath.RangePerDef(3, (angle - 90) / 90f);
			}
		} else if (angle < 0 && angle != -180) {
			if (angle > -90) {
				x1 = xMath.RangePerTension(0, 1, 4, -angle / 90f, 0);
				
				speedX = power * speedX * XPOWER * x1;
			} else {
				speedX = power * speedX * XPOWER * xMath.RangePerDef(3, (-angle - 90) / 90f);
			}
		} else {
			speedX = 0;
		}
		
		bLaunch = true;
		
	}

	
	
	void Update () {
		
		if (rounder == null) {
			Destroy(gameObject);
			
			return;
		}
		
		if (!bLaunch) {
			return;
		}
		
		if (!bDirect) {
			gravity -= Time.deltaTime * 50 * speedGravity;
		}
		
		xMaster.Move(gameObject, 
			Time.deltaTime * speed * speedX * power * 15, 
			Time.deltaTime * speed * speedY * gravity * 2, 0);
		
		if (transform.position.y < -100) {
			Destroy(gameObject);
		}
	}
}
