using UnityEngine;

public class spr_obj_cp : MonoBehaviour {

	public int cp_index = 1;
	bool bCheck = false;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

	}
}
