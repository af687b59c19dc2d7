/*
 * Drops a blade when the player comes within 0.8 × range of the base. Step 0 lowers it over 1/12 s
 * to y = 1 − 3 × length and plays the blade sound. Step 1 rebounds it by 20% of that drop, and
 * step 2 settles it slightly. `resetData` re-arms the sensor and lifts the blade back to y = 1.
 */
using UnityEngine;

public class Barr_blade : MonoBehaviour {

	public GameObject blade;
	public GameObject blade_base;

	public float range = 3;
	public float length = 1;

	bool bSensor = false;
	float counter = 0;
	int step = 0;

	// Use this for initialization
	void Start () {
	}

	void Update () {
		if(!bSensor) {
			if(Bird.me.transform.position.x > blade_base.transform.position.x - range * .8f) {
				bSensor = true;
				step = 0;
				counter = 0;
			}
		} else {
			switch(step) {
			case 0:
				counter += Time.deltaTime * 12;
				if(counter < 1) {
					// With length 1, the blade moves from y = 1 to y = −2; step 1 then raises it
					// toward −2 + 0.6 = −1.4.
					xMaster.setPosY(blade.gameObject, 1f - length * 3 * xMath.RangePerTension(0, 1, 4, counter, .2f));
				} else {
					xMaster.setPosY(blade.gameObject, 1f - length * 3);
					step ++;
					counter = 0;
					xMusic.PlayEffectSensitive(gameObject, xMusic.me.s_b_blade);
				}
				break;
			case 1:
				counter += Time.deltaTime * 6;
				if(counter < 1) {
					xMaster.setPosY(blade.gameObject,
						1f - length * 3 + length * 3 * .2f * xMath.RangePerDef(1, counter)
					);
				} else {
					step ++;
				}
				break;
			case 2:
				// `counter` is not reset after step 1, so it enters this step at about 1 and this
				// phase covers counter 1 to 2. Once step reaches 3, no case matches and the blade
				// stays where it is.
				counter += Time.deltaTime * 6;
				if(counter < 2) {
					xMaster.setPosY(blade.gameObject,
						1f - length * 3 + length * 3 * .2f - length * 3 * .05f * xMath.RangePerDef(1, counter)
					);
				} else {
					step ++;
				}
				break;
				
			}
		}
	}
	
	public void resetData(float _range, float _length) {
		range = _range;
		length = _length;
		bSensor = false;
		xMaster.setPosY(blade.gameObject, 1f);
	}
}
