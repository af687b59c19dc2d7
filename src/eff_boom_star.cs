/*
 * A star that, on first contact with the "Player" layer, registers itself as BirdMove.crashObj and
 * starts bursting.
 */
using UnityEngine;

public class eff_boom_star : MonoBehaviour {
	private float counter = 0.0f;
	private bool bCrash = false;


	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		if(bCrash){
			// counter runs at double speed, so the growth below ends after about 0.2 seconds, at
			// scale 1 + 4 × 0.4 = 2.6.
			counter += Time.deltaTime * 2.0f;
			if(counter < 0.4f){
				xMaster.SetScale(gameObject, 1.0f + 4.0f * counter, 1.0f + 4.0f * counter, 1.0f);
			}
			// Two steps of -0.05 lower alpha by 0.1 per frame; below 0.1 the star is destroyed.
			xMaster.AddAlpha(gameObject, -0.05f);
			xMaster.AddAlpha(gameObject, -0.05f);
			if(xMaster.GetAlpha(gameObject) < 0.1f)
				Destroy(gameObject);
		}
	}
	
	void OnTriggerEnter(Collider hit) {
		if(hit.gameObject.layer == LayerMask.NameToLayer("Player"))
		{
			if(bCrash == true) return;
			
			bCrash = true;	
			
			BirdMove.crashObj = gameObject;
			
		}
	}
}
