using UnityEngine;

public class testPolygon : MonoBehaviour {

	// Use this for initialization
	void Start () {
		PolygonCollider2D pc = GetComponent<PolygonCollider2D>();
		
		int totalPointCount = pc.GetTotalPointCount();
		for(int i = 0; i < totalPointCount; i++)
		{
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
}
