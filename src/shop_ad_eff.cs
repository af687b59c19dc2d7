/*
 * Spawns twinkle star prefabs that grow and brighten together, then jump to a random spot near
 * center and repeat. Each start overload loads and instantiates the prefab and calls setInit. The
 * Start coroutine loops until the object is disabled, waiting waitInterval first when it is
 * positive. stop destroys the object and ignores null.
 */
using UnityEngine;
using System.Collections;

public class shop_ad_eff : MonoBehaviour {

	Vector3 center = Vector3.zero;
	float waitInterval;
	float dist;
	Vector3 size = Vector3.zero;
	
	float alpha = 1;

	public static GameObject start(Vector3 _center, float _dist){
		// This passes -1 as the interval, which skips every wait, and a unit size.
		return start(_center, _dist, -1, new Vector3(1,1,1),1);
	}
	public static GameObject start(Vector3 _center, float _dist, float _waitInterval){
		GameObject o = Instantiate(Resources.Load("_prefabs/_eff/eff_twinkle_star")) as GameObject;
		o.GetComponent<shop_ad_eff>().setInit(_center, _dist, _waitInterval, new Vector3(1,1,1),1);
		return o;
	}

	public static GameObject start(Vector3 _center, float _dist, float _waitInterval, Vector3 _size, float _alpha){
		GameObject o = Instantiate(Resources.Load("_prefabs/_eff/eff_twinkle_star")) as GameObject;
		o.GetComponent<shop_ad_eff>().setInit(_center, _dist, _waitInterval, _size, _alpha);
		return o;
	}

	public static void stop(GameObject o){
		if(o!=null){
			Destroy(o.gameObject);
		}
	}

	void OnDisable(){
		// This ends the looping Start coroutine; Unity does not run Start again when the object is
		// re-enabled.
		StopAllCoroutines();
	}

	public void setInit(Vector3 _center, float _dist, float _waitInterval, Vector3 _size, float _alpha){
		waitInterval = _waitInterval;
		center = _center;
		dist = _dist;
		size = _size;
		alpha = _alpha;
		xMaster.SetAngle(gameObject,0,0,Random.Range(0,360));
		xMaster.SetPos(gameObject,center);
		// A random direction and a distance up to dist place the star in a disc around center.
		xMaster.MoveByAngle(gameObject,Random.Range(0,360),Random.Range(0,dist));
		xMaster.SetScale(gameObject,size);
		xMaster.SetAlphaDirect(gameObject,alpha);
	}
	
	IEnumerator Start () {
		// This local size hides the field of the same name.
		float size = 0;
		float counter = 0;

		if(waitInterval>0){
			yield return new WaitForSeconds(waitInterval);
		}

		while(true){
			counter+=Time.deltaTime*3;
			// A cycle runs as counter goes from 0 to 2 at 3 per second, about two-thirds of a
			// second, and alpha follows 0.8 of the scale.
			if(counter<2){
				size = xMath.RangePerDef(1, counter);
				xMaster.SetScale(gameObject,size,size,1);
				xMaster.SetAlphaDirect(gameObject,0.8f*size);
			}else{
				counter = 0;
				// This hides the star with zero scale and alpha at a new random spot before the
				// next cycle.
				setInit(center,dist,-1,new Vector3(0,0,1),0);
				if(waitInterval>0){
					yield return new WaitForSeconds(waitInterval);
				}
			}
			yield return null;
		}
	}
	
}
