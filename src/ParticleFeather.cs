/*
 * Spawns maxCount feather1 copies 0.2 above the player bird's position, offset by 0.5 right and 0.9 down.
 */
using UnityEngine;

public class ParticleFeather : MonoBehaviour
{
	public GameObject feather1;
	public GameObject feather2;
	private GameObject temp;
	public int maxCount;
	void Start()
	{
		Transform tempTransform = GameObject.Find("BirdPlayer").transform;
		Vector3 featherPos = tempTransform.position + new Vector3(0, 0.2f, 0);
		for(int i=0;i<maxCount;i++)
		{
			temp = Instantiate(feather1) as GameObject;
			temp.transform.position = featherPos;
			temp.transform.Translate(new Vector3(0.5f, -0.9f, 0), Space.World);
		}
	}
}
