/*
 * Makes a star rise, then fall, while it spins at 250 to 500 degrees per second in a random
 * direction. It fades by 0.01 alpha per frame and is destroyed below 0.3, which takes 70 frames
 * from full alpha.
 */
using UnityEngine;

public class spr_ui_star : MonoBehaviour {

	private float power = 1;
	private float x = 1;
	private float rotate_power;

	public int MoveDirect;
	
	// Use this for initialization
	void Start () {
	
		power = Random.Range(1,2.5f);
		x = Random.Range(-2f, 2f);
		rotate_power = Random.Range(250f, 500f) * (Random.Range(0, 2) == 0 ? -1 : 1);
	}
	
	// Update is called once per frame
	void Update () {
		// Power starts at 1 to 2.5 and loses 4 per second, so upward motion turns downward within
		// 0.625 s.
		power -= 4 * Time.deltaTime;
	
		// Only a positive MoveDirect adds drift, at MoveDirect times 2.5 plus the random x.
		if(MoveDirect > 0)
			transform.Translate(new Vector3(MoveDirect*(2.5f + x) * Time.deltaTime, power * Time.deltaTime, 0), Space.World);
		else 
			transform.Translate(new Vector3(0, power * Time.deltaTime, 0), Space.World);
		xMaster.SetAngle(gameObject, 0, 0, gameObject.transform.eulerAngles.z + rotate_power*Time.deltaTime);

		
		if(GetComponent<tk2dSprite>() == null)
		{
			xMaster.AddAlphaDirect(gameObject, -0.01f);
		if(xMaster.GetAlphaDirect(gameObject) < 0.3f)
			Destroy(gameObject);
		}
		else
		{
			// The tk2dSprite path also resets the colour to white while lowering alpha.
			GetComponent<tk2dSprite>().color = new Color(1,1,1, GetComponent<tk2dSprite>().color.a-0.01f);
			if(GetComponent<tk2dSprite>().color.a < 0.3f)
				Destroy(gameObject);
		}

	}
}
