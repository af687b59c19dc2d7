/*
 * Holds a num array for the inspector; its Start and Update are empty.
 */
using UnityEngine;

public class ui_chap_index : MonoBehaviour {
	
	public GameObject[] num;
	int n;
	
	void Start () {
	}
	
	void Update () {
	}
}
