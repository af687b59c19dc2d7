/*
 * Spawns a backdrop sprite at the camera's x and y with the given sorting order. The sprite then
 * fades in over one second to half opacity and stops.
 */
using UnityEngine;
using System.Collections;

public class backTrans : MonoBehaviour {
	private float counter = 0.0f;
	private GameObject target;
	
	public static void create(int uiLayerIndex) {
		
		
		GameObject ef = (GameObject) Instantiate( Resources.Load("_prefabs/_eff/backTrans") );
		
		// Casting through Vector2 drops the camera's z, so the backdrop sits at z 0.
		ef.gameObject.transform.position = (Vector3) (Vector2) Camera.main.transform.position;
		ef.gameObject.GetComponent<SpriteRenderer>().sortingOrder = uiLayerIndex;
	}

	void Start () {
		StartCoroutine(StartC());
	}
	
	IEnumerator StartC () {
		target = gameObject;

		while(true){


			counter += Time.deltaTime;
			
			if(counter < 1.0f){
				xMaster.SetAlphaDirect(target.gameObject, 0.5f * xMath.RangePerDef(1, counter));
			}else{
				// Snaps to the final 0.5 so a frame overshooting one second still lands exactly.
				xMaster.SetAlphaDirect(target.gameObject, 0.5f);
				break;
			}

			yield return 0;
		}

	}

}
