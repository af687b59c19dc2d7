/*
 * Moves an object back to base_pos in three stages eased by xMath.RangePerDef. It first blends
 * between mid_pos and last_pos, then between base_pos and mid_pos. It finishes with a fast pass
 * from where it actually stopped and snaps onto base_pos. Setting bRun false ends the run at the
 * next loop check.
 */
using UnityEngine;
using System.Collections;

public class coin_rewind : MonoBehaviour {
	
	public int index;
	public bool bRun;
	public Vector3 base_pos = Vector3.zero;
	public Vector3 last_pos = Vector3.zero;
	public Vector3 mid_pos = Vector3.zero;
	
	float counter;
	
	void Start ()
	{
		bRun = false;
		StartCoroutine( rewind() );
	}
	
	IEnumerator rewind()
	{
		bRun = true;
		counter = 0;
		// Staggers objects by index, e.g. index 3 waits 0.3 seconds.
		yield return new WaitForSeconds(0.1f*index);
		while( bRun )
		{
			counter += Time.deltaTime*1.5f;
			if( counter < 1 ) 
			{
				xMaster.setPosXw( gameObject, mid_pos.x + (last_pos.x-mid_pos.x)*xMath.RangePerDef(3,counter) );
				xMaster.setPosYw( gameObject, mid_pos.y + (last_pos.y-mid_pos.y)*xMath.RangePerDef(3,counter) );
			}
			else
			{
				counter = 0;
				break;
			}
			yield return null;
		}
		while( bRun )
		{
			counter += Time.deltaTime*1.5f;
			if( counter < 1 ) 
			{
				xMaster.setPosXw( gameObject, base_pos.x + (mid_pos.x-base_pos.x)*xMath.RangePerDef(2,counter) );
				xMaster.setPosYw( gameObject, base_pos.y + (mid_pos.y-base_pos.y)*xMath.RangePerDef(2,counter) );
				yield return null;
			}
			else
			{
				// Captures where the object really stopped, so the final stage starts from there.
				mid_pos = gameObject.transform.position;
				counter = 0;
				break;
			}
		}
		while( bRun )
		{
			// A rate of seven per second makes the final stage take about a seventh of a second.
			counter += Time.deltaTime*7f;
			if( counter < 1 ) 
			{
				xMaster.setPosXw( gameObject, base_pos.x + (mid_pos.x-base_pos.x)*xMath.RangePerDef(3,counter) );
				xMaster.setPosYw( gameObject, base_pos.y + (mid_pos.y-base_pos.y)*xMath.RangePerDef(3,counter) );
			}
			else
			{
				xMaster.setPosXw( gameObject, base_pos.x );
				xMaster.setPosYw( gameObject, base_pos.y );
				break;
			}
			yield return null;
		}
	}
}
