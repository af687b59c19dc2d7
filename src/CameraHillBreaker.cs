/*
 * A one-shot trigger: when the player enters, it copies its free-fall and hill-climb settings into
 * MoveCamera's statics, then destroys itself and the linked object.
 */
using UnityEngine;

public class CameraHillBreaker : MonoBehaviour {
	
	public bool isFreefalling;
	public float HillClimbPower;
	
	public float HillClimbLimitY;
	
	public GameObject another;

	void OnTriggerEnter(Collider hit) {
		if(hit.gameObject.layer != LayerMask.NameToLayer("Player"))
			return;
		
		MoveCamera.isFreefalling = isFreefalling;
		MoveCamera.HillClimbPower = HillClimbPower;
		
		// Zero power clears the limit. Otherwise the limit is offset by 3.229944 in the sign's
		// direction.
		if(HillClimbPower == 0){
			MoveCamera.HillClimbLimitY = 0;
		}
		else
			MoveCamera.HillClimbLimitY = HillClimbLimitY + (HillClimbPower > 0?3.229944f:-3.229944f);
		
		Destroy(this.gameObject);
		
		if(another != null)
				Destroy(another.gameObject);
	}
}
