/*
 * Throws a tumbling fragment with random launch speeds under gravity and rotates it 4 degrees per
 * frame on each axis. It is destroyed once it falls more than 5 units below the camera.
 */
using UnityEngine;

public class spr_eff_boomSmash : MonoBehaviour {

	public float speed_x = 1;
	public float speed_y = 5;
	public float gravity = 10;
	// Use this for initialization
	void Start () {
		// The inspector values act as bounds: x becomes ±speed_x and y becomes 0 to speed_y.
		speed_x = Random.Range(-speed_x, speed_x);
		speed_y = Random.Range(0, speed_y);
	}
	
	// Update is called once per frame
	void Update () {
		speed_y -= gravity*Time.deltaTime;
		xMaster.Move(gameObject, speed_x*Time.deltaTime, speed_y*Time.deltaTime, 0);
		transform.Rotate(new Vector3(4, 4, 4), Space.World);

		if(Camera.main.transform.position.y - transform.position.y > 5)
		{
			Destroy(gameObject);
		}
	}
}
