/*
 * Drives a stone that waits until the bird passes its x, then rolls right while spinning.
 * move_desc lists segments: each x is the position where the segment ends, and each y is the
 * vertical speed within it. In normal mode Start turns the x offsets into absolute positions. In
 * unlimited mode resetData places the stone ahead of the camera and sets the first end point.
 * After the last end point it stops and plays the stop sound.
 */
using UnityEngine;

public class Barr_ring_stone : MonoBehaviour {
	public float rotate_power = 10;
	
	public Vector2[] move_desc;
	int move_step;
	
	Vector3 base_pos;
	
	float mx;
	float my;
	
	public void resetData(float rollCount) {
		
		transform.localEulerAngles = new Vector3(0, 0, -90);
		
		GetComponent<unlimit_object>().bShow = true;
		if (!gameObject.activeSelf) { gameObject.SetActive(true); }
		gameObject.transform.position = (Vector3)(Vector2)Camera.main.gameObject.transform.position + new Vector3(unlimit_object.NEW_POS_X_DIST, 0, 0);
		
		base_pos = gameObject.transform.position;
		
		// rollCount * 8.8 is first taken as an absolute x.
		if (move_desc.Length > 0) {
			move_desc[0].x = rollCount * 8.8f;
		}
		
		move_step = 0;
		
		state = 0;
		

		// If that x is behind the stone, it becomes relative instead. For example, with base 50
		// and rollCount 2, 17.6 ≤ 50, so the result is 67.6.
		if (move_desc[0].x <= transform.position.x) {
			move_desc[0].x = base_pos.x + rollCount * 8.8f;
		} else if (move_desc[0].x > base_pos.x + rollCount * 8.8f) {
			move_desc[0].x = base_pos.x + rollCount * 8.8f;
		}
		
		if (gameObject.GetComponentInChildren<item_1>() != null) {
			unlimit_object.item_counter++;
			
			// Only every third reset that has an item_1 child restores that item.
			if (unlimit_object.item_counter % 3 == 0) {
				gameObject.GetComponentInChildren<item_1>().isEated = false;
				gameObject.GetComponentInChildren<item_1>().transform.localPosition = new Vector3(0, 0, 0);
			}
		}
	}
	
	void Start () {
		bird = GameObject.Find("BirdPlayer");

		state = 0;
		
		rotate_power *= -1;
		
		move_step = 0;
		
		base_pos = transform.position;
		
		if (xStage.bUnlimitMode) {
			return;
		}
		
		// The offsets accumulate. For example, with base x 10 and offsets {5, 3}, the positions
		// become {15, 18}.
		if (move_desc.Length > 0) {
			move_desc[0].x += base_pos.x;
			
			for (int i = 1; i < move_desc.Length; i++) {
				move_desc[i].x += move_desc[i - 1].x;
			}
		}
	}
	
	int state = 0;
	
	float prev;
	
	void Update () {
		switch (state) {
		case 0:
			if (bird.transform.position.x > transform.position.x) {
				state = 1;
			}
			break;
		case 1:
			// move_step advances by at most one end point per frame.
			if (transform.position.x > move_desc[move_step].x) {
				move_step++;
				
				if (move_step >= move_desc.Length) {
					state = 2;
					
					move_step = move_desc.Length - 1;
					
					xMusic.PlayEffectSensitive(gameObject, xMusic.me.s_b_ring_stone_stop);
				}
			}
			if (Time.realtimeSinceStartup - prev > xMusic.me.s_b_ring_stone.length) {
				xMusic.PlayEffectSensitive(gameObject, xMusic.me.s_b_ring_stone);
				
				prev = Time.realtimeSinceStartup;
			}
			// The horizontal step is a fixed 2.5 * xData.FRAME per update and does not depend on
			// deltaTime.
			mx = (2.5f) * xData.FRAME;
			if (move_step < move_desc.Length) {
				my = move_desc[move_step].y * xData.FRAME;
			}
			transform.Translate(mx, my, 0, Space.World);
			transform.Rotate(0, 0, rotate_power * xData.FRAME * 5, Space.Self);
			break;
		case 2:
			break;
		}
	}
	GameObject bird;
}
