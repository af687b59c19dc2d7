/*
 * Shrinks the object uniformly by `minus_size` per second until its scale is below 0.1, then
 * destroys it. With the defaults, that takes about 0.9 s.
 */
using UnityEngine;
using System.Collections;

public class Barr_bullet_ring : MonoBehaviour {

	public float size = 1;
	public float minus_size = 1;
	
	// Use this for initialization
	void Start()
	{
		StartCoroutine(Ringing());
	}
	
	IEnumerator Ringing() {
		while(true) {
			size -= minus_size * Time.deltaTime;
			transform.localScale = new Vector3(size, size, 1);
			yield return new WaitForEndOfFrame();
			if(size < .1f) {
				Destroy(gameObject);
				break;
			}
		}
	}
}
