/*
 * Animates and counts a pickup coin. Outside unlimited mode, Start takes the coin's index from its
 * name and records its position in the shared save_pos. If PlayerPrefs marks the coin as
 * collected, Start moves it up 100 units. The first trigger hit plays a sound and starts a
 * coroutine that floats and fades the coin, then credits it through xStage.
 */
using UnityEngine;
using System.Collections;

public class coin : MonoBehaviour {
	static public Vector3[] save_pos = new Vector3[3];
	
	float counter;
	public float pos_base;
	public bool bEat;
	int coinIndex = 0;

	void Start () {
		if( xStage.bUnlimitMode ) 
		{
			pos_base = transform.position.y;
		}
		else
		{
			pos_base = transform.position.y;
			// Takes the last character of the name and subtracts 48 (the code for '0'), so "coin2"
			// gives 2.
			coinIndex = gameObject.name.Substring(gameObject.name.Length-1,1).ToCharArray(0,1)[0]-48;
			if( save_pos.Length > coinIndex-1 ) save_pos[coinIndex-1] = transform.position;
			// The key is the chapter, stage and index with zero padding, e.g. chapter 1, stage 5,
			// coin 2 reads "coin01052".
			if( PlayerPrefs.GetInt( string.Format("coin{0:00}{1:00}{2:0}",xStage.cur_chapter,xStage.cur_stage,coinIndex) ) == 1)
			{
				transform.Translate( 0,100,0 );
			}
			// In easy mode, a coin with no CheckPoint numbered one above its own index is sent to
			// -9999.
			if( xStage.bEasyMode && GameObject.Find("CheckPoint"+(coinIndex+1)) == null )
			{
				xMaster.setPosY(gameObject, -9999);
			}
		}
	}

	void OnTriggerEnter ( Collider hit  )
	{
		// bEat makes only the first contact count.
		if( !bEat )
		{
			bEat = true;
			xMusic.me.PlaySound( xStage.me.s_item_coin );
			if( xStage.bUnlimitMode )
			{
				pos_base = transform.position.y;
				StartCoroutine( gettingCoinUnlimitMode() );
			}
			else StartCoroutine( gettingCoin() );
		}
	}

	IEnumerator gettingCoinUnlimitMode()
	{
		tk2dSprite me = GetComponent<tk2dSprite>();
		counter = 0;
		while( true )
		{
			yield return null;
			// Counter gains two per second, so the float-and-fade lasts about half a second.
			counter += Time.smoothDeltaTime*2;
			if( counter <= 1 )
			{
				xMaster.setPosYw(gameObject, pos_base + xMath.RangePerDef(1,counter*1.7f));
				me.color = new Color(me.color.r,me.color.g,me.color.b,me.color.a - Time.smoothDeltaTime);
			}
			else
			{
				me.color = new Color(me.color.r,me.color.g,me.color.b,0);
				xStage.addCoin(1);
				break;
			}
		}
	}
	IEnumerator gettingCoin()
	{
		tk2dSprite me = GetComponent<tk2dSprite>();
		xStage.addCoinTemp(coinIndex);

		while( true )
		{
			yield return null;
			counter += Time.smoothDeltaTime*2;
			if( counter <= 1 )
			{
				xMaster.setPosYw(gameObject, pos_base + xMath.RangePerDef(1,counter*1.7f));
				me.color = new Color(me.color.r,me.color.g,me.color.b,me.color.a - Time.smoothDeltaTime);
			}
			else
			{
				me.color = new Color(me.color.r,me.color.g,me.color.b,0);
				xStage.addCoinTempForShow(coinIndex);
				xStage.setCoinOnStage(xStage.getCoinOnStage()+1);
				break;
			}
		}
	}
}
