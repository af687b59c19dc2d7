/*
 * Chooses the free or cost label for one bird slot. showNow picks free for bird 1 or for an owned
 * bird, and cost when the isMyBird flag is 0, then sets that object's scale to 1. The show
 * coroutine grows the same object over a tenth of a second, because counter rises 10 per second up
 * to 1. It relies on showNow having set now first.
 */
using UnityEngine;
using System.Collections;

public class select_cost : MonoBehaviour
{
	public GameObject cost;
	public GameObject free;
	public GameObject cost_vip;
	
	GameObject now;
	
    void Start ()
    {
    }
    
    public void showNow(int cIndex)
    {
		if(cIndex == 1)
		{
			now = free;
		}
		else
		{
			if(PlayerPrefs.GetInt("isMyBird"+cIndex, 0) == 0)
			{
				now = cost;
			}
			else
			{
				now = free;
			}
		}
		
		xMaster.SetScale(now.gameObject, 1, 1, 1);
	}
	
    IEnumerator show ()
    {
		float size = 0;
		
		float counter = 0;
		while(true)
		{
			counter += Time.deltaTime * 10;
			if(counter < 1)
			{
				size = xMath.RangePerDef(1, counter*1.1f);
				xMaster.SetScale(now.gameObject, size, size, 1);
			}
			else
			{
				xMaster.SetScale(now.gameObject, 1, 1, 1);
				
				break;
			}
			
			yield return null;
		}
	}
}
