using UnityEngine;

//. base of every UI button: a press on the object's collider sends "onTouchDown",
//. the release on it sends "onClick" (both by name, so the subclass may keep them private).
//. no Start/Awake/Update here: the subclasses declare their own.
public class xUIButton : MonoBehaviour
{
	//. true while a button is held, so the same tap does not make the bird flap
	public static bool	bUIDown = false;

	void OnMouseDown () {
		bUIDown = true;
		gameObject.SendMessage("onTouchDown", SendMessageOptions.DontRequireReceiver);
	}

	void OnMouseUpAsButton () {
		gameObject.SendMessage("onClick", SendMessageOptions.DontRequireReceiver);
	}

	void OnMouseUp () {
		bUIDown = false;
	}
}
