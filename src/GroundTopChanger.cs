/*
 * A one-shot trigger that, when the player enters, sets ground_top on the object named
 * "background" and destroys itself.
 */
using UnityEngine;

public class GroundTopChanger : MonoBehaviour {
	
	public float NewGroundTop;
	
	public bool bActiveCreate = true;
	
	public float nextDelayTime = 3;
	
	void OnTriggerEnter(Collider hit) {
		if(hit.gameObject.layer != LayerMask.NameToLayer("Player"))
			return;
			
		background bg = GameObject.Find("background").GetComponent<background>();
		bg.ground_top = NewGroundTop;
		
		Destroy(this.gameObject);
	}
	
}
