/*
 * Flies an item sprite from its spawn point toward a spot above the camera, then destroys it.
 * After a random delay of up to 0.3 seconds, Update advances count by two per second. Below 1 the
 * sprite moves, shrinks and fades, from 1 to 2.5 it is pinned above the camera, and after that it
 * is destroyed.
 */
using UnityEngine;
using System.Collections;

public class item_mover : MonoBehaviour {
	private float count;
	private Vector3 src_pos = Vector3.zero;
	private float angle;
	
	private bool bWait = true;

	void Start () {
		angle = 45;
		src_pos = transform.position;
		
		GameObject go = new GameObject();
		go.transform.position = src_pos;
		go.transform.Rotate( new Vector3(0,0,1), -go.transform.rotation.eulerAngles.z + angle);
		go.transform.Translate( new Vector3(Random.Range(-1.5f,1.5f),Random.Range(-1.5f,1.5f),0), Space.World);
		Destroy(go);
		
		bWait = true;
		StartCoroutine( DoWait( Random.Range(0,0.3f) ) );
	}
	
	private IEnumerator DoWait( float wait )
	{
		yield return new WaitForSeconds(wait);
		bWait = false;
		count = 0;
	}
	
	void Update ()
	{
		if( bWait ) return;
		count += Time.deltaTime*2;
		if( count < 1  )
		{
			// Resetting to src_pos each frame makes the Translate an absolute fraction of the trip
			// rather than a running sum.
			transform.position = src_pos;
			if( xStage.bUnlimitMode ) 
				transform.Translate( new Vector3( 
					(Camera.main.transform.position.x - src_pos.x-1.1f)*xMath.RangePerDef(1,count), 
					(Camera.main.transform.position.y + 2.1f - src_pos.y)*xMath.RangePerDef(1,count), 
					0 ) );
			else
				transform.Translate( new Vector3( 
					(Camera.main.transform.position.x - src_pos.x)*xMath.RangePerDef(1,count), 
					(Camera.main.transform.position.y + 2.8f - src_pos.y)*xMath.RangePerDef(1,count), 
					0 ) );
			// Shrinking and fading are applied per frame, not per second, so their totals depend
			// on frame rate.
			transform.localScale += new Vector3(-0.01f,-0.01f,0);
			GetComponent<SpriteRenderer>().color = new Color( 1,1,1,GetComponent<SpriteRenderer>().color.a-0.02f);
		}
		else if( count < 2.5f )
		{
			transform.position = Camera.main.transform.position;
			transform.Translate( new Vector3( 0,2.8f,0 ) );
		}
		else
		{
			Destroy(gameObject);
		}
	}
}
