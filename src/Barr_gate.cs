/*
 * Drives a gate whose top and bot halves close and then reopen when the key is collected.
 * resetData places the key, clears its isGet and starts closing. CLOSE slides the halves together
 * at 5 units per second. WAIT polls the key. OPEN slides them apart until their local gap reaches
 * 7.6 * distance, then goes to NONE.
 */
using UnityEngine;

public class Barr_gate : MonoBehaviour {
	public const float CLOSE_GAP = 3.18f;
	
	public GameObject top;
	public GameObject bot;
	public GameObject key;
	public enum State {
		State_NONE = -1,
		State_IDLE,
		State_CLOSE,
		State_WAIT,
		State_OPEN
	}
	private GameObject bird;
	public float distance = 1;
	
	/// <summary>
	/// The default value 0 is State_IDLE, which starts closing once the bird is within 13 units.
	/// </summary>
	State state;
	
	public void resetData(float _key_top) {
		resetData(_key_top, 0);
	}
	
	public void resetData(float _key_top, float _key_dist) {

		xMaster.setPosY(key.gameObject, _key_top);
		
		xMaster.Move(key.gameObject, _key_dist, 0, 0);
			
		key.GetComponent<Barr_gate_key>().isGet = false;
		
		state = State.State_CLOSE;
		
	}
	
	void Start () {
		bird = GameObject.Find("BirdPlayer");
	}
	
	void FixedUpdate () {
	}
	
	void Update () {
		switch (state) {
		case State.State_NONE: break;
		case State.State_IDLE:
			if (bird != null) {
				if (bird.transform.position.x + 13 > transform.position.x) {
					state = State.State_CLOSE;
				}
			}
			break;
		case State.State_CLOSE:
			top.transform.Translate(0, -5 * Time.deltaTime, 0);
			bot.transform.Translate(0, 5 * Time.deltaTime, 0);
			if (top.transform.position.y - bot.transform.position.y < CLOSE_GAP) {
				state = State.State_WAIT;
				
				// The halves usually overshoot within a frame. For example, with a gap of 3.10 the
				// shortfall is 0.08, so each half moves 0.04 outward and the gap becomes exactly
				// 3.18.
				float value = top.transform.position.y - bot.transform.position.y;
				
				xMaster.Move(top.gameObject, 0, (CLOSE_GAP - value) / 2, 0);
				xMaster.Move(bot.gameObject, 0, -(CLOSE_GAP - value) / 2, 0);
			}
			break;
		case State.State_WAIT:
			Barr_gate_key script = key.GetComponent<Barr_gate_key>();
			if (script.isGet) {
				// Clearing the flag lets the key's own trigger fire again.
				script.isGet = false;
				state = State.State_OPEN;
				
				xMusic.me.PlaySound(xStage.me.s_barr_gate);
			}
			break;
		case State.State_OPEN:
			top.transform.Translate(0, 5 * Time.deltaTime, 0);
			bot.transform.Translate(0, -5 * Time.deltaTime, 0);
			if (top.transform.localPosition.y - bot.transform.localPosition.y >= 7.6f * distance) {
				state = State.State_NONE;
			}
			break;
		}
	}
}
