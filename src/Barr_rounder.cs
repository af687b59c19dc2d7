/*
 * Spins rounder at a small random rate each physics step. It also bobs rounder vertically by
 * setting its velocity from move_power, which ramps by 4 per step between -move_power_max and
 * +move_power_max.
 */
using UnityEngine;

public class Barr_rounder : MonoBehaviour {

	public GameObject rounder;
	
	private float rotate_power = 5;
	
	private bool isUpper = true;
	
	private int move_power_comp = 4;
	public int move_power_max = 100;
	public int move_power = 100;
	
	void Start () {
		rotate_power = Random.Range(0.1f, 0.5f);
		// The integer Random.Range excludes 2, so this picks either direction with even odds.
		rotate_power *= Random.Range(0, 2) == 0 ? -1 : 1; 
	}
	
	void FixedUpdate () {
		if (rounder == null) {
			return;
		}
		
		rounder.transform.Rotate(new Vector3(0, 0, rotate_power));
	
		if (isUpper) {
			move_power -= move_power_comp;
			
			// The turn-around needs an exact match, so the limits must be reachable in steps of 4
			// from move_power. From 100, it reaches -100 after 50 steps.
			if (move_power == -move_power_max) {
				isUpper = false;
				
				move_power = -move_power_max;
			}
		} else {
			move_power += move_power_comp;
				
			if (move_power == move_power_max) {
				isUpper = true;
				
				move_power = move_power_max;
			}
		}
		
		// Velocity spans -1 to 1 units per second.
		rounder.rigidbody.velocity = new Vector3(0, move_power / 100f, 0);
	}
}
