/*
 * Drives the player with a constant forward velocity set in `Start` and a hand-integrated vertical
 * velocity. A press sets upward speed to `jumpPower` once, and `isUpper` blocks repeats until
 * release. Gravity then drains it by `gravityPower × gravitySpeed`, which is 35 per second by
 * default. Touching a Barrier or BarrierBase layer reloads the "Stage" scene.
 */
using UnityEngine;

public class BirdMoveDefault : MonoBehaviour {

	private bool isUpper;
	public float gravityPower = 5;
	public float gravitySpeed = 7;
	public float jumpPower = 10;
	public float move_speed = 2;
	private Vector3 _velocity = Vector3.zero;

	// Use this for initialization
	void Start () {
		rigidbody.velocity = new Vector3(move_speed, 0, 0);
	}

	// Update is called once per frame
	void FixedUpdate () {
	}
	
	void Update() {
		if(!isUpper) {
			if(Input.GetKeyDown(KeyCode.Space) || Input.GetMouseButtonDown(0)) {
				isUpper = true;
				_velocity.y = jumpPower;
			}
		}
		else {
			if(Input.GetKeyUp(KeyCode.Space) || Input.GetMouseButtonUp(0)) {
				isUpper = false;
			}
		}
		
		_velocity.y -= gravityPower * gravitySpeed * Time.deltaTime;
		// Vertical speed comes from `_velocity`, not the rigidbody, so physics changes to y are
		// overwritten each frame. The current x is kept and z is forced to 0.
		rigidbody.velocity = new Vector3(rigidbody.velocity.x, _velocity.y, 0);
		
	}

	// 장애물에 부딪혔을 때, 삐용삐용
	void OnTriggerEnter (Collider hit) {
		int hit_layer = hit.gameObject.layer;
		if(hit_layer == LayerMask.NameToLayer("Barrier") ||
		   hit_layer == LayerMask.NameToLayer("BarrierBase")
		   ) {
			Application.LoadLevel("Stage");
		}
		else if(hit_layer == LayerMask.NameToLayer("Key")) {
			return;
		}
	   }
}
