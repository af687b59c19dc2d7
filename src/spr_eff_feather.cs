/*
 * Moves a falling feather. It falls 1 unit per second, first gets a random upward and sideways
 * burst, then sways on a sine wave, and spins on random-signed axes at 0 to 2 degrees per frame.
 */
using UnityEngine;

public class spr_eff_feather : MonoBehaviour {

	private float power = 5;
	private float power_lose_point;
	private float sx;

	private int dx;
	private int dy;
	private int dz;
	private float px;
	private float py;
	private float pz;
	
	private float featherCounter;
	// Use this for initialization
	void Start () {
		power = Random.Range(0f, 9f);
		// This range is 0 to 0, so the burst lasts while power is above 0.
		power_lose_point = Random.Range(0f, 0f);
		featherCounter = Random.Range(0f, 6f);
		
		sx = Random.Range(-2.9f, 2.9f);
		
		dx = Random.Range(0, 2) == 0 ? -1 : 1 ;
		dy = Random.Range(0, 2) == 0 ? -1 : 1 ;
		dz = Random.Range(0, 2) == 0 ? -1 : 1 ;

		px = Random.Range(0f, 2f);
		py = Random.Range(0f, 2f);
		pz = Random.Range(0f, 2f);
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate(new Vector2(0, -1 * Time.deltaTime), Space.World);
		
		if(power > power_lose_point)
		{
			// Power drops per frame, not per second: a starting power of 9 gives 15 frames of
			// burst.
			power -= 0.6f;
			transform.Translate(new Vector2(sx * Time.deltaTime, power * 2.5f * Time.deltaTime), Space.World);
		}
		else
		{
			featherCounter += Time.deltaTime * 2;
			transform.Translate(new Vector2(1 * Mathf.Sin(featherCounter) * Time.deltaTime, 0), Space.World);
		}

		transform.Rotate(new Vector3(dx * px, dy * py, dz * pz), Space.World);
	}
}
