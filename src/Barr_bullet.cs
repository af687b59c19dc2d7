/*
 * Flies left at 5 units per second, leaving a ring every 0.1 s and playing its sound once when
 * within 6 units of the camera. Any trigger contact switches it to a tumbling fall: upward speed
 * starts at 6 and drops 20 per second, it drifts right at 1 unit per second and spins at 500
 * degrees per second. In both modes it is destroyed 6.5 units behind the camera.
 */
using UnityEngine;

public class Barr_bullet : MonoBehaviour {

	public GameObject bulletRing;
	
	float counter;
	bool bSoundOnce = false;
	bool isDead = false;
	float gravity = 10;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update()
	{
		if(!bSoundOnce) {
			if(transform.position.x - Camera.main.gameObject.transform.position.x < 6) {
				bSoundOnce = true;
				xMusic.me.PlaySound(xStage.me.s_barr_bullet);
			}
		}
		
		if(!isDead) {
			counter += Time.deltaTime;
			if(counter >= 0.1f) {
				// Subtracting the interval instead of zeroing it keeps the 0.1 s cadence when
				// frames overshoot, though at most one ring spawns per frame.
				counter -= 0.1f;
				GameObject ring = Instantiate(bulletRing) as GameObject;
				ring.transform.position = transform.position;
				ring.transform.Translate(new Vector3(0.6f, 0, 0));
			}
	
			transform.Translate(-5f * Time.deltaTime, 0, 0);
			
			if(Camera.main.gameObject.transform.position.x - transform.position.x > 6.5f) {
				Destroy(gameObject);
			}
		}
		else {
			counter += Time.deltaTime;
			gravity -= Time.deltaTime * 20f;
			xMaster.setPosYw(gameObject, gameObject.transform.position.y + gravity * Time.deltaTime);
			xMaster.setPosXw(gameObject, gameObject.transform.position.x + 1 * Time.deltaTime);
			xMaster.SetAngle(gameObject, 0, 0, transform.eulerAngles.z - Time.deltaTime * 500);
			
			if(Camera.main.gameObject.transform.position.x - transform.position.x > 6.5f) {
				Destroy(gameObject);
			}
		}
	}
	
	void OnTriggerEnter (Collider hit) {
		isDead = true;
		gravity = 6;
	}
}
