/*
 * On enable, scatters randomly chosen bursts around Bird.hitter and grows them for about 0.2
 * seconds. It then destroys them and deactivates itself.
 */
using UnityEngine;

public class xEffect_boom_star : xEffect
{
	public GameObject	boom1;
	public GameObject	boom2;
	
	int n = 3;
	GameObject[] temp = new GameObject[5];
	
	void OnEnable() {
		if( Bird.hitter == null) {
			return;
		}
		
		// Range(2, 5) yields 2 to 4, which fits the five-slot temp array.
		n = Random.Range(2, 5);
		for( int i=0; i<n; i++) {
			temp[i] = (GameObject)Instantiate((Random.Range(0,2) == 0) ? boom1 : boom2);
			if( temp[i] == null) {
				continue;
			}
			xMaster.SetPosAround(temp[i], Bird.hitter, 0.4f);
		}
		count = 0;
		state = xEffect_State.START;
	}
	
	void Update() {
		count += Time.deltaTime * 6.0f;
		
		if( count > 1.2f) {
			for( int i=0; i<n; i++) {
				Destroy(temp[i]);
			}
			GetComponent<xEffect_boom_star>().gameObject.SetActive(false);
		} else {
			for( int i=0; i<n; i++) {
				xMaster.SetScale(temp[i], count, count, 1.0f);
			}
		}
	}
}
