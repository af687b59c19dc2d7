/*
 * Keeps spawning short-lived bolts at the bird while the component is active. Each bolt grows over
 * about a sixth of a second, then is destroyed and replaced by a new random one.
 */
using UnityEngine;

public class xEffect_bird_bolt : xEffect
{
	public GameObject	bolt1;
	public GameObject	bolt2;
	public GameObject	bolt3;
	GameObject bolt;
	
	void	makeBolt(int make) {
		switch(make) {
		case 1:
			bolt = (GameObject)Instantiate(bolt1);
			bolt.transform.position = Bird.me.transform.position;
			xMaster.MoveByAngle(bolt, Random.Range(0,360), 0.2f);
			break;
		case 2:
			bolt = (GameObject)Instantiate(bolt2);
			bolt.transform.position = Bird.me.transform.position;
			xMaster.MoveByAngle(bolt, Random.Range(0,360), 0.2f);
			break;
		case 3:
			bolt = (GameObject)Instantiate(bolt3);
			bolt.transform.position = Bird.me.transform.position;
			xMaster.MoveByAngle(bolt, Random.Range(0,360), 0.2f);
			break;
		default:
			// Random.Range with integers excludes the maximum, so this picks case 1, 2 or 3.
			makeBolt(Random.Range(0, 3) + 1);
			break;
		}
	}
	
	void OnEnable() {
		makeBolt(0);
		state = xEffect_State.START;
	}
	
	void Update() {
		count += Time.deltaTime * 6.0f;
		if( count < 1.0f) {
			xMaster.SetScale(bolt, new Vector2(xMath.RangePerDef(3, count), xMath.RangePerDef(3, count)));
		} else {
			Destroy(bolt.gameObject);
			makeBolt(0);
			count = 0;
		}
	}
}
