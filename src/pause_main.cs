/*
 * Reparents this object under the scene object named "UI" when it starts.
 */
using UnityEngine;

public class pause_main : MonoBehaviour
{


	void Start()
	{
		transform.parent = GameObject.Find("UI").gameObject.transform;
	}
	
	void Update()
	{
	}
}
