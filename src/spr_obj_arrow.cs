using UnityEngine;

public class spr_obj_arrow : MonoBehaviour {

	float speed =0;
	
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		speed += Time.deltaTime * 4f;
		xMaster.MoveByAngle(gameObject, transform.eulerAngles.z, 1f*Time.deltaTime * xMath.RangePerDef(1, speed));
	}
}
