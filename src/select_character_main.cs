/*
 * Two Unity OnBecameInvisible handlers, which run when the object's renderer leaves every camera's
 * view. One passes an x offset of 33 to xMaster.Move; the other forwards onInvisible to a target.
 */
using UnityEngine;

public class ground_rewinder : MonoBehaviour {

	bool bShow = true;
	void OnBecameInvisible () {
		xMaster.Move( gameObject, 33.0f, 0, 0 );
	}
}

public class onInvisibleListener : MonoBehaviour {
	
	public GameObject target_parent;

	void OnBecameInvisible () {
		if( target_parent == null ){
			target_parent = gameObject;
		}
		unlimit_object	t_object = target_parent.GetComponent<unlimit_object>();
		// Forwards only when the target has an unlimit_object with bShow set. DontRequireReceiver
		// means no error is raised when no onInvisible method exists.
		if( t_object != null && t_object.bShow ){
			target_parent.SendMessage("onInvisible",SendMessageOptions.DontRequireReceiver );
		}
	}	
}
