/*
 * Runs a four-phase obstacle keyed to the camera's x position. Once the camera comes within 5.5
 * units, it turns to face the player each frame and slides vertically away from it. When the
 * camera is 4.5 units past it, it eases back to its start pose. After at least one second, and
 * once the camera is 8 units past, it jumps 15 units ahead and waits again.
 */
using UnityEngine;

public class Barr_beholder : MonoBehaviour {

	public int ngravity = 1;
	
	Vector3 base_pos;
	GameObject b;
	int state = 0;
	// Use this for initialization
	void Start () {
		base_pos = transform.position;
	}

	float angle;
	float subAngle;
	Vector3 sub;
	float dist;
	// ready 4
	// readying 0
	// working 2
	// reborn 3
	float counter;
	void Update() {
		switch(state)
		{
		case 0:
			if(Camera.main.transform.position.x > gameObject.transform.position.x - 5.5f)
			{
				state = 2;
				counter = 0;
			}
			break;
		case 2:
			CalcDist();
			xMaster.SetAngle(gameObject, 0, 0, xMaster.GetAngle(gameObject, Bird.me.gameObject));
			
			if(Camera.main.transform.position.x - 4.5f > gameObject.transform.position.x)
			{
				state = 3;
				counter = 0;
			}
			break;
		case 3:
			counter += Time.deltaTime * 2;
			
			if(counter < 1)
			{
				// Each frame closes the fraction `counter` of the remaining gap. `counter` rises
				// at 2 per second, so the easing lasts about 0.5 s before the snap in the else
				// branch.
				transform.position += (base_pos - transform.position) * counter;
				transform.eulerAngles -= new Vector3(0, 0, transform.eulerAngles.z * counter);
			}
			else
			{
				transform.position = base_pos;
				transform.eulerAngles = new Vector3(0, 0, 0);
				state = 4;
				counter = 0;
			}
			break;
		case 4:
			counter += Time.deltaTime;
			
			if(counter > 1)
			if(Camera.main.transform.position.x - 8 > gameObject.transform.position.x)
			{
				gameObject.transform.position += new Vector3(15, 0);
				base_pos = transform.position;
				state = 0;
				counter = 0;
			}
			break;
		}
		
	}

	public float CalcDist() {
		float dist = Vector3.Distance(gameObject.transform.position, Bird.me.gameObject.transform.position);
		bool bEasy = xStage.bEasyMode;
		
		// The trigger radius is 2.5 × 1.3 = 3.25 in easy mode and 2.5 × 1.025 = 2.5625 otherwise.
		// Inside it, the object moves away from the player vertically at 7 × 1.3 = 9.1 units per
		// second, and stops stepping once it passes y = ±3.
		if(dist < 2.5f * (bEasy ? 1.3f : 1.025f)){
			if(Bird.me.gameObject.transform.position.y > gameObject.transform.position.y) {
				if(gameObject.transform.position.y < 3) {
					gameObject.transform.position += new Vector3(0, Time.deltaTime * -7 * 1.3f, 0);
				}
			}
			else {
				if(gameObject.transform.position.y > -3) {
					gameObject.transform.position += new Vector3(0, Time.deltaTime * 7 * 1.3f, 0);
				}
			}
		}
		
		return dist;
	}
}
