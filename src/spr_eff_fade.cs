/*
 * Fades a sprite in from alpha 0 by 2 per second, about 0.5 s to full.
 */
using UnityEngine;

public class spr_eff_fade : MonoBehaviour {

	public float counter;
	// Use this for initialization
	void Start () {
		xMaster.SetAlpha(gameObject, 0);

	}
	
	// Update is called once per frame
	void Update () {
	
		xMaster.AddAlpha(gameObject, Time.deltaTime * 2);
	}
}
