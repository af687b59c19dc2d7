/*
 * Keeps a lightning sprite over the camera and flashes it. The counter grows 15 per second. Alpha
 * follows xMath.RangePerTension while the counter is below 2 (about 0.13 s), and the object is
 * destroyed at 5 (about 0.33 s).
 */
using UnityEngine;

public class spr_eff_lightning : MonoBehaviour {
	private float counter = 0;
	// Use this for initialization
	void Start () {
		counter = 0;
	}
	
	// Update is called once per frame
	void Update () {
		Color c = GetComponent<tk2dSprite>().color;
		
		// z is forced to 0 while x and y track the camera.
		transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, 0);
		counter += Time.deltaTime*15;

		if(counter < 5)
		{

		}
		else
		{
			Destroy(gameObject);
		}


		if(counter < 2)
		{
			GetComponent<tk2dSprite>().color = new Color(c.r, c.g, c.b , xMath.RangePerTension(0, 1, 1, counter, 1));
		}
		else
		{
			GetComponent<tk2dSprite>().color = new Color(c.r, c.g, c.b , 0);
		}
	}
}
