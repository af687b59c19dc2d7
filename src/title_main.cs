using UnityEngine;

//. title screen: a tap anywhere goes to the main menu
public class title_main : MonoBehaviour
{
	void Update () {
		if(Input.GetMouseButtonDown(0)) {
			Application.LoadLevel("Main");
		}
	}
}
