/*
 * Drives an obstacle that jitters in place until the bird comes near, then drops and tips over
 * after landing. resetData places it ahead of the camera and puts it in IDLE. In IDLE, Update
 * jitters it with moveBounce unless bStop is set. It switches to DOWN with a downward velocity
 * once the bird's x plus distance passes its own x. Hitting the BarrierBase layer sets ENDING,
 * which rotates it until its z angle reaches resultAngle, then goes to NONE.
 */
using UnityEngine;

public class Barr_faller : MonoBehaviour {
	public enum State {
		State_NONE = -1,
		State_IDLE,
		State_DOWN,
		State_ENDING,
	}
	
	private GameObject bird;
	public bool bStop = false;
	
	/// <summary>
	/// The default value 0 is State_IDLE, because State_NONE is -1. An object that never had
	/// resetData called still starts out idle.
	/// </summary>
	private State state;
	
	public float distance = 1.55f;
	
	private bool isLeft = true;
	private float move;
	private float moveCount;
	private float moveDepth = 0.05f;
	
	public float rotatePower = 120;
	
	public float resultAngle = 12;
	
	public Vector3 basePos = Vector3.zero;
	public Vector3 baseVectorPosition = Vector3.zero;
	
	public void resetData(float y, float dist, bool _bStop) {
		bStop = _bStop;
		
		if (bStop) {
			// Kinematic bodies ignore physics, so a stopped faller stays where it was placed.
			rigidbody.isKinematic = true;
		} else {
			rigidbody.isKinematic = false;
		}
		
		distance = dist;
		GetComponent<unlimit_object>().bShow = true;
		// set position relative to camera
		if (!gameObject.activeSelf) { gameObject.SetActive(true); }
		// The cast to Vector2 drops the camera's z, so the faller sits at z 0.
		basePos = (Vector3)(Vector2)Camera.main.gameObject.transform.position + new Vector3(unlimit_object.NEW_POS_X_DIST, y, 0);
		gameObject.transform.position = basePos;

		transform.localEulerAngles = new Vector3(0, 0, 0);
		
		state = State.State_IDLE;
	}
	
	void OnCollisionEnter(Collision other) {
		int layer = other.gameObject.layer;
		if (layer == LayerMask.NameToLayer("BarrierBase")) {
			state = State.State_ENDING;

			rigidbody.velocity = Vector3.zero;
			
			xMusic.me.PlaySound(xStage.me.s_barr_fall_big);
		} else {
			
		}
	}
	
	void Start () {
		bird = GameObject.Find("BirdPlayer");
		
		// A zero basePos means resetData did not run before Start, so the placed position is used.
		if (basePos == Vector3.zero) {
			basePos = transform.position;
		}
		
		baseVectorPosition = basePos;
	}
	
	void FixedUpdate () {
	}
	
	void Update () {
		switch (state) {
		case State.State_NONE: break;
		case State.State_IDLE:
			if (bStop) { return; }
			
			moveBounce();

			if (bird != null && this != null) {
				if (bird.transform.position.x + distance > transform.position.x) {
					state = State.State_DOWN;
					rigidbody.velocity = new Vector3(0, -10, 0);
				}
			}
			break;
		case State.State_DOWN:
			break;
		case State.State_ENDING:
			// eulerAngles.z lies in [0, 360). With the defaults, 12 degrees at 120 degrees per
			// second takes about 0.1 s.
			if (transform.eulerAngles.z < resultAngle) {
				transform.Rotate(new Vector3(0, 0, 1 * rotatePower * Time.deltaTime));
			} else {
				state = State.State_NONE;
			}
			break;
		}
	}
	
	
	/// <summary>
	/// Each frame it moves 1 unit per second (0.05 * 20) toward the current side. After 0.05 units
	/// it snaps back to basePos and flips side, so it alternates small excursions left and right.
	/// </summary>
	private void moveBounce() {
		if (isLeft) {
			move = -moveDepth * Time.deltaTime * 20;
			moveCount += move;
			transform.Translate(move, 0, 0);
			
			if (moveCount < -moveDepth) {
				moveCount = 0;
				isLeft = false;
				
				transform.position = basePos;
			}
		} else {
			move = moveDepth * Time.deltaTime * 20;
			moveCount += move;
			transform.Translate(move, 0, 0);
			
			if (moveCount > moveDepth) {
				moveCount = 0;
				isLeft = true;
				
				transform.position = basePos;
			}
		}
	}
}
