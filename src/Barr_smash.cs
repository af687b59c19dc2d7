/*
 * Drives a crusher through four phases. Phase 2 rises at speed_up until above sy + move_depth.
 * Phase 3 shakes sideways for wait_time. Phase 0 drops back to sy, shakes the camera and plays the
 * sound when near, and spawns debris. Phase 1 pauses 0.4 s, then returns to phase 2. resetData, or
 * Start outside unlimited mode, records the resting position and begins at phase 2.
 */
using UnityEngine;
using System.Collections;

public class Barr_smash : MonoBehaviour {

	public float wait_time = 2.5f;

	public float speed_up = 1;
	public float speed_down = 3;
	
	public float move_depth = 5;

	public GameObject[] type_mass;
	
	float move_start;
	float counter;
	
	int phase;
	
    float quake_power = 0.01f;
	
	float sx, sy;
	
	int quake_counter;
	
	public void resetData() {
		xMaster.setPosY(gameObject, 0);
		
		sx = gameObject.transform.localPosition.x;
		sy = gameObject.transform.localPosition.y;
		
		move_start = sy + move_depth;
		
		phase = 2;
	}
	
	IEnumerator boomSmash() {
		Vector2 tp = gameObject.transform.position;

		GameObject t = null;
		
		for (int i = 0; i < 20; i++) {
			// The integer Random.Range gives 0–4, so type_mass needs at least five entries.
			int n = Random.Range(0, 5);
			
			t = Instantiate(type_mass[n]) as GameObject;
			
			xMaster.SetPos(t.gameObject, tp);
			
			xMaster.Move(t.gameObject, Random.Range(-0.2f, 0.2f), -2.2f, 0);
			
			// About one spawn in three yields a frame, which spreads the 20 pieces over several
			// frames.
			if (Random.Range(0, 3) == 0) {
				yield return null;
			}
		}
	}
	
	void Start () {
		if (xStage.bUnlimitMode) {
			return;
		}
		
		sx = gameObject.transform.localPosition.x;
		sy = gameObject.transform.localPosition.y;
		
		move_start = sy + move_depth;
		
		phase = 2;
	}
	
	void Update () {
		switch (phase) {
		case 0: 
			// counter grows by speed_down / 5 per second and feeds the extra drop term from
			// xMath.RangePerDef.
			counter += Time.deltaTime * 2 * (speed_down / 10);
			xMaster.Move(gameObject, 
				0, -speed_down * Time.deltaTime - (1) * xMath.RangePerDef(4, counter),
				0);

			if (transform.localPosition.y < sy) {
				xMaster.setPosY(gameObject, sy);
				
				counter = 0;
				phase = 1;
				
				// The camera shakes only within 5 units horizontally. The sound plays within 7.5
				// units.
				if (-5 < transform.position.x - Camera.main.transform.position.x) {
					if (transform.position.x - Camera.main.transform.position.x < 5) {
						MoveCamera.setQuake(5, 2.5f);
					}
				}
				
				if (-7.5f < Camera.main.transform.position.x - transform.position.x) {
					if (Camera.main.transform.position.x - transform.position.x < 7.5f) {
						xMusic.me.PlaySound(xStage.me.s_barr_smash);
					}
				}
				
				StartCoroutine(boomSmash());
			}
			
			break;
		case 1: counter += Time.deltaTime;
			
			if (counter > 0.4f) {
				counter = 0;
				phase = 2;
				
				quake_counter = 0; 
				
				xMaster.setPosX(gameObject, sx);
				xMaster.setPosY(gameObject, sy);
			}
			
			break;
		case 2:
			
			// in unlimited mode wait until close to the camera
            if (xStage.bUnlimitMode) {
                if (gameObject.transform.position.x > Camera.main.gameObject.transform.position.x + 4.7f) {
                    break;
                }
			}
			
			xMaster.Move(gameObject, 0, speed_up * Time.smoothDeltaTime, 0);
			
			if (transform.position.y > move_start) {
				phase = 3;
				
				quake_counter = 0;
				
				xMaster.setPosX(gameObject, sx);
				xMaster.setPosY(gameObject, sy + move_depth);
			}
			
			break;
		case 3:
			quake_counter++;
			
			// Every third frame the sign flips and the shift is 0.1 * counter / wait_time. For
			// example, halfway through the wait the step is 0.05.
			if (quake_counter >= 3) {
				quake_counter = 0;
			
				quake_power *= -1;
				
				xMaster.Move(gameObject, quake_power * 10 * (counter / wait_time), 0, 0);
			}
			
			counter += Time.deltaTime;
			
			if (counter > wait_time) {
				counter = 0;
				phase = 0;
				
				// Restores x so the shaking does not offset the drop.
				xMaster.setPosX(gameObject, sx);
			}
			
			break;
		};
	}
}
