/*
 * Spawns the obstacles, items and coins of an endless run by reusing fixed pools of scene objects
 * instead of creating new ones. Each spawner asks getObjectAvailable for the first pooled object
 * whose unlimit_object reports it is not shown. It then configures that object through its own
 * component's resetData, and when a pool has no idle object the request is silently dropped. Start
 * waits for the static bRun flag and then launches two self-restarting coroutines: makeItem offers
 * an item every 1.5 seconds, and makePattern plays timed obstacle sequences. makePattern runs
 * levels 1, 2 and 3 once each, then repeats level 4, rescheduling itself only while
 * unlimit_res_main.bShow is false.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;



/// <summary>
/// Runs as a MonoBehaviour so Unity can drive Start as a coroutine. Every element of the pool
/// arrays must carry an unlimit_object component, because getObjectAvailable calls isShow on it
/// without a null check.
/// </summary>
public class unlimit_controller : MonoBehaviour
{
	/// <summary>
	/// Start gate. Start sets this to false and then polls it every 0.1 seconds, so the level only
	/// begins once something sets it back to true; nothing in this class does. Being static, it is
	/// shared by every instance of this controller.
	/// </summary>
	public static bool bRun = true;
	public static System.Action _cb_init_object;

	/// <summary>
	/// The single coin object. setCoinCreate moves this one instance ahead of the camera rather
	/// than spawning new coins, so this controller never has more than one coin out.
	/// </summary>
	public GameObject coin_base;


	/// <summary>
	/// Pool for setNewItem. Like the obstacle pools below, it is scanned in array order, and the
	/// first element that is not shown is reused.
	/// </summary>
	public GameObject[] items;
	/// <summary>
	/// One pool per obstacle kind. Pools are never grown: a spawner takes the first idle element or
	/// does nothing. The length of each array therefore caps how many obstacles of that kind can be
	/// active at once.
	/// </summary>
	public GameObject[] obRounder;
	public GameObject[] obSpearBall;
	public GameObject[] obBlock_top;
	public GameObject[] obBlock_bot;
	public GameObject[] obWheel_top;
	public GameObject[] obWheel_bot;
	public GameObject[] obWave;
	public GameObject[] obBlade_top;
	public GameObject[] obBlade_bot;
	public GameObject[] obGate;
	public GameObject[] obFaller1;
	public GameObject[] obFaller2;
	public GameObject[] obCannon;
	public GameObject[] obRing;
	public GameObject[] obBullet;
	public GameObject[] obBolt;
	public GameObject[] obLever1;
	public GameObject[] obLever2;
	public GameObject[] obStone;
	public GameObject[] obSmash;


	/// <summary>
	/// Scratch reference that each spawner fills from getObjectAvailable and uses at once within
	/// the same call. Every spawner overwrites it, so it carries no meaning from one call to the
	/// next.
	/// </summary>
	GameObject temp;
	/// <summary>
	/// Shot list for the multi-ball cannon patterns. It is reallocated only when a pattern needs a
	/// different length. Otherwise the next pattern that uses it rewrites the same cannon_ball
	/// instances in place.
	/// </summary>
	Barr_cannon.cannon_ball[] balls;
	/// <summary>
	/// Progress counter of makePattern. Levels 2 and 3 count their two picks upward from 3, then
	/// set it to -1, so level 4 starts counting at 0. Level 4 reads it to decide when to drop a
	/// bonus coin.
	/// </summary>
	public int patternCount;

	public float nTimeWaitNewObject = 1f;

	/// <summary>
	/// Heights for obBlock_top placements. All three are positive: t_big at 2.0 is nearest y = 0,
	/// and t_sml at 3.2 is farthest from it.
	/// </summary>
	float t_big = 2.0f;
	float t_mid = 2.8f;
	float t_sml = 3.2f;

	/// <summary>
	/// Heights for obBlock_bot placements: the same magnitudes negated. Each b_ value therefore
	/// sits as far from y = 0 as its t_ partner, on the opposite side.
	/// </summary>
	float b_big = -2.0f;
	float b_mid = -2.8f;
	float b_sml = -3.2f;


	/// <summary>
	/// Pattern index used before the current one. Level 1 copies pIndex into it before drawing, and
	/// level 4 rejects any draw equal to it, so two consecutive level-4 patterns are never the same
	/// case.
	/// </summary>
	public int nPrevIndex = -1;
	/// <summary>
	/// Current level of makePattern. It starts at 1, and each level block advances it to 2, then 3,
	/// then 4, where it stays.
	/// </summary>
	public int nLevel = 1;
	/// <summary>
	/// Zero-based index of the last drawn pattern; the switches test pIndex + 1 against case labels
	/// that start at 1. Its initial value of 1 is what level 1 copies into nPrevIndex.
	/// </summary>
	public int pIndex = 1;

	///////////////////////////////////////////////////////////
	//
	//				   UNLIMIT ITEM
	//

	public void setCoinCreate()
	{
		// Default coin height of 0; used at the end of level 3 and for the level-4 bonus coin.
		setCoinCreate(0f);
	}

	public void setCoinCreate(float y)
	{
		// Leaves the coin alone while it lies strictly within 6 units of the camera on the x axis.
		// Example: with the camera at x 10, the open range is 4 to 16; a coin at 12 stays put,
		// while a coin at 3 or at 16 is moved.
		if ( Camera.main.gameObject.transform.position.x - 6f < coin_base.gameObject.transform.position.x
			&& coin_base.gameObject.transform.position.x < Camera.main.gameObject.transform.position.x + 6f )
		{
			return;
		}

		// Moves the coin ahead of the camera by unlimit_object.NEW_POS_X_DIST at height y, then
		// re-arms it. bEat is cleared so the coin can be collected again, and the sprite is made
		// fully opaque.
		xMaster.setPosYw( coin_base.gameObject, y );
		xMaster.setPosXw( coin_base.gameObject, Camera.main.gameObject.transform.position.x + unlimit_object.NEW_POS_X_DIST );
		coin_base.GetComponent<coin>().bEat = false;

		tk2dSprite m_ts = coin_base.GetComponent<tk2dSprite>();
		// Keeps the existing r, g and b and sets only alpha to 1, so a coin left partly
		// transparent is shown opaque again.
		m_ts.color = new Color( m_ts.color.r, m_ts.color.g, m_ts.color.b, 1.0f );
	}

	public void setNewItem( float y )
	{
		// Takes the first idle item. If every item is in use, the request is dropped without
		// waiting.
		temp = getObjectAvailable(items);
		if( temp != null )
		{
			// setPosYw runs after setNewPosition, so the caller's y replaces whatever height
			// setNewPosition leaves. makeItem passes an integer from -2 to 2.
			temp.GetComponent<unlimit_object>().setNewPosition();
			xMaster.setPosYw( temp.gameObject, y );
			// item_1 is looked up on the object and its children. An item without one is still
			// placed, just not reset. The lookup runs twice: once to test and once to call.
			if( temp.GetComponentInChildren<item_1>() != null )
			{
				temp.GetComponentInChildren<item_1>().resetData();
			}
		}
	}



	///////////////////////////////////////////////////////////
	//
	//				   COMMON OBJECT
	//

	public GameObject getObjectAvailable( GameObject[] targetList )
	{
		// Linear scan in array order, so lower-index elements are reused first. An empty array
		// returns null, and a null array throws on the foreach. Two calls on the same pool in one
		// frame return the same element unless the first spawn makes isShow return true.
		foreach (GameObject go in targetList)
		{
			if( go.GetComponent<unlimit_object>().isShow() == false )
			{
				return go;
			}
		}
		// Null means the pool is exhausted. Every caller checks for it and skips the spawn, so a
		// pattern keeps its timing even when an obstacle could not be placed.
		return null;
	}

	public void setObjectNewPosition(GameObject[] targetList)
	{
		// Height-0 shortcut; the random tilt of the two-argument overload still applies.
		setObjectNewPosition( 0f, targetList );
	}

	public void setObjectNewPosition(float y, GameObject[] targetList)
	{
		temp = getObjectAvailable(targetList);
		if( temp != null )
		{
			// The height is set after setNewPosition so the caller's y wins. The tilt uses the int
			// overload of Random.Range, which gives a whole-degree z angle from -20 to 19. It
			// applies to everything placed through this overload, including blocks, rounders,
			// spear balls and wheels.
			temp.GetComponent<unlimit_object>().setNewPosition();
			xMaster.setPosYw( temp.gameObject, y );
			xMaster.SetAngle( temp.gameObject, 0f, 0f, Random.Range(-20, 20) );
		}
	}

	public void setObjectNewPosition(float y, GameObject[] targetList, bool bRandomAngle )
	{
		temp = getObjectAvailable(targetList);
		if( temp != null )
		{
			temp.GetComponent<unlimit_object>().setNewPosition();
			xMaster.setPosYw( temp.gameObject, y );
			// Same as the two-argument version, except the tilt is optional. When bRandomAngle is
			// false, the rotation is left as is, which for a pooled object may be whatever its
			// previous use set.
			if( bRandomAngle == true )
			{
				xMaster.SetAngle( temp.gameObject, 0f, 0f, Random.Range(-20, 20) );
			}
		}
	}

	///////////////////////////////////////////////////////////
	//
	//				   SPECIAL OBJECT
	//

	public void setObjectNewPositionWave( float y, GameObject[] targetList, float dist )
	{
		// Wave placement: setNewPosition with no arguments, then Barr_wave.resetData with the
		// caller's dist and the fixed values 1 and 0. Patterns vary only dist, between 3 and 4.5.
		temp = getObjectAvailable(targetList);
		if( temp != null )
		{
			temp.GetComponent<unlimit_object>().setNewPosition();
			temp.GetComponent<Barr_wave>().resetData( dist, 1f, 0f );
		}
	}

	public void setObjectNewPositionBlade( float y, GameObject[] targetList, float length )
	{
		// Blades pass false to setNewPosition, unlike the plain spawners, and give Barr_blade a
		// fixed 3 plus the caller's length. Patterns choose the side by which pool they pass,
		// obBlade_top or obBlade_bot, and vary length between 0.2 and 1.1.
		temp = getObjectAvailable(targetList);
		if( temp != null )
		{
			temp.GetComponent<unlimit_object>().setNewPosition( false );
			temp.GetComponent<Barr_blade>().resetData( 3f, length );
		}
	}

	public void setObjectNewPositionGate( float y, GameObject[] targetList, float key_top )
	{
		// Gate without a key distance: forwards key_dist = 0.
		setObjectNewPositionGate( y, targetList, key_top, 0 );
	}

	public void setObjectNewPositionGate( float y, GameObject[] targetList, float key_top, float key_dist )
	{
		// Gate placement: setNewPosition(false), then Barr_gate.resetData with key_top and
		// key_dist. The patterns use key_top values of 0, 1.5 and -1.5, always with a negative
		// key_dist.
		temp = getObjectAvailable(targetList);
		if( temp != null )
		{
			temp.GetComponent<unlimit_object>().setNewPosition( false );
			temp.GetComponent<Barr_gate>().resetData( key_top, key_dist );
		}
	}

	public void setObjectNewPositionSpike( int faller_type, bool bTop, int showLevel )
	{
		// Height from showLevel: start at 2 and move 0.2 toward zero per level. Top spikes drop a
		// further 0.5, and bottom spikes are mirrored below zero. Example: showLevel 2 gives 1.6.
		// A top spike becomes 1.1, and setObjectNewPositionFaller adds 0.65, so resetData receives
		// 1.75; a bottom spike receives -1.6.
		float _y = 2f - ( 0.2f * showLevel );
		_y = (bTop == true ? _y - 0.5f : -_y);
		// faller_type 1 selects obFaller1, and any other value selects obFaller2. dist 0 and bStop
		// true are fixed for every spike.
		setObjectNewPositionFaller( _y, ( faller_type == 1 ? obFaller1 : obFaller2 ), 0f, true, bTop );
	}
	public void setObjectNewPositionFaller( float y, GameObject[] targetList, float dist )
	{
		// Short form used by the level 3 and level 4 drop patterns. It sets bStop false and bTop
		// true, so the object stands upright and 0.65 is added to y.
		setObjectNewPositionFaller( y, targetList, dist, false, true );
	}
	public void setObjectNewPositionFaller( float y, GameObject[] targetList, float dist, bool bStop, bool bTop )
	{
		// This path calls neither setNewPosition nor setPosYw; the height goes straight into
		// Barr_faller.resetData, raised by 0.65 when bTop is true. Example: y 1.5 with bTop gives
		// 2.15, while y -2 without bTop stays -2.
		temp = getObjectAvailable(targetList);
		if( temp != null )
		{
			temp.GetComponent<Barr_faller>().resetData( (bTop == true ? 0.65f : 0f) + y, dist, bStop );
			// Bottom fallers are turned 180 degrees about z. Top fallers are set back to 0
			// explicitly, because a pooled object may still carry the flip from its previous use.
			if( bTop == false )
			{
				xMaster.SetAngle( temp.gameObject, 0f, 0f, 180f );
			}
			else
			{
				xMaster.SetAngle( temp.gameObject, 0f, 0f, 0f );
			}
		}
	}

	public void setObjectNewPositionCannon( float y, GameObject[] targetList, int angle, float power_x, float power_y )
	{
		// Cannon with no repeat interval: forwards interval 0.
		setObjectNewPositionCannon( y, targetList, angle, power_x, power_y, 0 );
	}
	public void setObjectNewPositionCannon( float y, GameObject[] targetList, int angle, float power_x, float power_y, float interval )
	{
		// Forwards bDirect = false.
		setObjectNewPositionCannon( y, targetList, angle, power_x, power_y, interval, false );
	}
	public void setObjectNewPositionCannon( float y, GameObject[] targetList, int angle, float power_x, float power_y, float interval, bool bDirect )
	{
		temp = getObjectAvailable(targetList);
		if( temp != null )
		{
			// Single-shot cannon: setNewPosition(false), then height y, then
			// Barr_cannon.resetData. The same angle is then applied as the object's z rotation, so
			// the visible rotation matches the value passed to resetData. Barr_cannon is looked up
			// in children, so it may sit on a child of the pooled object.
			temp.GetComponent<unlimit_object>().setNewPosition( false );
			xMaster.setPosYw( temp.gameObject, y );
			temp.GetComponentInChildren<Barr_cannon>().resetData( angle, power_x, power_y, interval, bDirect );
			xMaster.SetAngle( temp.gameObject, 0f, 0f, angle );
		}
	}
	public void setObjectNewPositionCannon( float y, GameObject[] targetList, float interval, Barr_cannon.cannon_ball[] _balls )
	{
		temp = getObjectAvailable(targetList);
		if( temp != null )
		{
			// Multi-ball cannon. The rotation is reset to 0 first, because a pooled cannon may
			// keep an angle from a single-shot use; each ball carries its own angle and speeds in
			// _balls. The caller's array reference is passed straight to resetData.
			temp.GetComponent<unlimit_object>().setNewPosition( false );
			xMaster.SetAngle( temp.gameObject, 0f, 0f, 0 );
			xMaster.setPosYw( temp.gameObject, y );
			temp.GetComponentInChildren<Barr_cannon>().resetData( interval, _balls );
		}
	}

	public void setObjectNewPositionRing( GameObject[] targetList, float rollCount )
	{
		temp = getObjectAvailable(targetList);
		if( temp != null )
		{
			// Ring: only Barr_ring_stone.resetData is called, with rollCount, and no
			// setNewPosition or height step runs here. Every pattern in this class passes a
			// rollCount of 1.
			temp.GetComponent<Barr_ring_stone>().resetData( rollCount );
		}
	}

	public void setObjectNewBullet( GameObject[] targetList, float y )
	{
		temp = getObjectAvailable(targetList);
		if( temp != null )
		{
			// Bullet: Barr_bullet_one_shot.resetData receives the height directly, again without
			// setNewPosition. Level 4 case 13 steps it from 2 down to -2 in steps of 1.
			temp.GetComponent<Barr_bullet_one_shot>().resetData(y);
		}
	}

	public void setObjectNewBolt( GameObject[] targetList, float start_bolt_y, bool bDown, float speed )
	{
		temp = getObjectAvailable(targetList);
		if( temp != null )
		{
			// Bolt: setNewPosition(false), then the start height, the direction flag and the
			// speed. Every call in this class passes 0, true and 1.
			temp.GetComponent<unlimit_object>().setNewPosition( false );
			temp.GetComponent<Barr_bolt>().resetData( start_bolt_y, bDown, speed );
		}
	}

	public void setObjectNewLever1( GameObject[] targetList, float LeverPosFromCenter, bool bTop )
	{
		temp = getObjectAvailable(targetList);
		if( temp != null )
		{
			// Lever pieces from obLever1: LeverPosFromCenter and bTop go to
			// Barr_lever_thorn.resetData. Patterns pass values from -5 to -7, on either side.
			temp.GetComponent<unlimit_object>().setNewPosition( false );
			temp.GetComponent<Barr_lever_thorn>().resetData( LeverPosFromCenter, bTop );
		}
	}

	public void setObjectNewLever2( GameObject[] targetList, float LeverPosFromCenter, bool bTop )
	{
		temp = getObjectAvailable(targetList);
		if( temp != null )
		{
			// Same shape as setObjectNewLever1, but it configures Barr_lever_wall from the
			// obLever2 pool.
			temp.GetComponent<unlimit_object>().setNewPosition( false );
			temp.GetComponent<Barr_lever_wall>().resetData( LeverPosFromCenter, bTop );
		}
	}

	public void setObjectNewStone( GameObject[] targetList, float posY, float speed, float x, float y, float rotate )
	{
		temp = getObjectAvailable(targetList);
		if( temp != null )
		{
			// Stone: setNewPosition(false), height posY, then speed, x, y and rotate for
			// Barr_stone. Example: level 1 case 5 passes posY 1.8, speed 0.2, x 0, y 0 and rotate
			// 720.
			temp.GetComponent<unlimit_object>().setNewPosition( false );
			xMaster.setPosYw( temp.gameObject, posY );
			temp.GetComponent<Barr_stone>().resetData( speed, x, y, rotate );
		}
	}

	public void setObjectNewSmash( GameObject[] targetList )
	{
		temp = getObjectAvailable(targetList);
		if( temp != null )
		{
			// Smash takes no parameters; the only per-spawn work is claiming the pool slot and
			// calling resetData.
			temp.GetComponent<unlimit_object>().setNewPosition( false );
			temp.GetComponent<Barr_smash>().resetData();
		}
	}
	///////////////////////////////////////////////////////////
	//
	//				   LEVEL LOGIC
	//

	public IEnumerator Start()
	{
		// Forces the gate closed even though bRun starts out true, so every Start waits for an
		// outside release before any pattern begins.
		bRun = false;
		
		// Polls every 0.1 seconds rather than every frame. The release can therefore take effect
		// up to about 0.1 seconds late, plus the fixed 0.1-second pause that follows.
		while( ! bRun)
		{
			yield return new WaitForSeconds(0.1f);
		}
		
		yield return new WaitForSeconds(0.1f);

		// Cleared before the loops start, because makePattern reschedules itself only while bShow
		// is false. With bShow true, the chain would stop after its first level block.
		unlimit_res_main.bShow = false;

		// Obstacles and items run as two independent coroutines that share no timing, so an item
		// can appear in the middle of an obstacle pattern.
		StartCoroutine( makePattern() );

		StartCoroutine( makeItem() );
	}

	IEnumerator makeItem()
	{
		// Every 1.5 seconds, one item is offered at an integer height. Random.Range(int, int)
		// excludes its upper bound, so y is one of -2, -1, 0, 1 or 2.
		yield return new WaitForSeconds(1.5f);
		
		setNewItem( Random.Range( -2,3) );

		// Restarts as a fresh coroutine instead of looping, and the current one then ends, so a
		// single makeItem chain is running. Unlike makePattern it does not check bShow, so it
		// keeps going until its coroutines are stopped.
		StartCoroutine( makeItem() );
	}

	IEnumerator makePattern()
	{
		// Each call plays one level block, advances nLevel, then schedules the next call with
		// StartCoroutine. The chain ends after any block that finds unlimit_res_main.bShow true,
		// leaving nLevel at whatever that block set.
		switch( nLevel )
		{
		

			case 1:
				// Level 1 plays a single pattern: the loop body runs once. patternCount goes from
				// 1 to 2, but level 2 overwrites it before it is read.
				patternCount = 1;
				for( int pCnt = 0; pCnt < 1; pCnt ++ )
				{
					patternCount ++;

					// Saves the previous index before drawing. With the default initial pIndex
					// this stores 1. Levels 2 and 3 never touch nPrevIndex, so this is the value
					// level 4 first compares against.
					nPrevIndex = pIndex;
					// Draws 0 to 15, selecting cases 1 to 16 with equal chance.
					pIndex = Random.Range( 0, 16 );
					switch( pIndex + 1 )
					{
						// Each case spawns obstacles at fixed delays. The faller calls share dist
						// 1.8 and bStop true. bTop false flips the faller 180 degrees and passes y
						// unchanged; bTop true adds 0.65 to y.
						case 1:
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPositionFaller( -2f, obFaller1, 1.8f, true, false );
							yield return new WaitForSeconds( 0.1f );
							setObjectNewPosition( -1f, obRounder );
							yield return new WaitForSeconds( 1f );
							setObjectNewPositionFaller( 1.5f, obFaller1, 1.8f, true, true );
							yield return new WaitForSeconds( 1f );
							setObjectNewPositionFaller( 1f, obFaller1, 1.8f, true, true );
							yield return new WaitForSeconds( 0.3f );
							setObjectNewPositionFaller( -2f, obFaller1, 1.8f, true, false );
							yield return new WaitForSeconds( 0.4f );
							setObjectNewPosition( 1f, obRounder );
							yield return new WaitForSeconds( 0.5f );
							break;
	
						case 2:
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPosition( 2.2f, obRounder );
							yield return new WaitForSeconds( 2f );
							setObjectNewPositionFaller( -2f, obFaller1, 1.8f, true, false );
							yield return new WaitForSeconds( 0.4f );
							setObjectNewPosition( -2f, obRounder );
							yield return new WaitForSeconds( 0.1f );
							setObjectNewPositionFaller( 1.2f, obFaller1, 1.8f, true, true );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPositionFaller( 0.9f, obFaller1, 1.8f, true, true );
							yield return new WaitForSeconds( 0.5f );
							break;
	
						case 3:
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPosition( -1.5f, obRounder );
							yield return new WaitForSeconds( 1.5f );
							setObjectNewPositionFaller( 1.5f, obFaller1, 1.8f, true, true );
							yield return new WaitForSeconds( 0.3f );
							setObjectNewPositionFaller( -1f, obFaller1, 1.8f, true, false );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPositionFaller( -1.4f, obFaller1, 1.8f, true, false );
							yield return new WaitForSeconds( 0.2f );
							// This pattern mixes both faller pools; obFaller2 enters only near the
							// end.
							setObjectNewPositionFaller( 0.9f, obFaller2, 1.8f, true, true );
							yield return new WaitForSeconds( 1f );
							setObjectNewPosition( 0.7f, obRounder );
							yield return new WaitForSeconds( 0.4f );
							setObjectNewPositionFaller( -1.5f, obFaller2, 1.8f, true, false );
							yield return new WaitForSeconds( 0.5f );
							break;
	
						case 4:
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPositionFaller( -1f, obFaller1, 1.8f, true, false );
							yield return new WaitForSeconds( 0.7f );
							setObjectNewPosition( 1.7f, obRounder );
							yield return new WaitForSeconds( 0.3f );
							setObjectNewPositionFaller( 2f, obFaller1, 1.8f, true, true );
							yield return new WaitForSeconds( 0.3f );
							setObjectNewPositionFaller( -1.8f, obFaller1, 1.8f, true, false );
							yield return new WaitForSeconds( 0.2f );
							setObjectNewPosition( -2f, obRounder );
							yield return new WaitForSeconds( 0.6f );
							setObjectNewPositionFaller( 0.9f, obFaller2, 1.8f, true, true );
							yield return new WaitForSeconds( 1.1f );
							setObjectNewPositionFaller( -1.5f, obFaller2, 1.8f, true, false );
							yield return new WaitForSeconds( 0.5f );
							break;
	
						// Cases 5 and 6 each place one stone, at mirrored heights of 1.8 and -1.8,
						// with the same speed and a rotate of 720.
						case 5:
							yield return new WaitForSeconds( 1f );
							setObjectNewStone( obStone, 1.8f, 0.2f, 0f, 0f, 720f );
							yield return new WaitForSeconds( 1f );
							break;
	
						case 6:
							yield return new WaitForSeconds( 1f );
							setObjectNewStone( obStone, -1.8f, 0.2f, 0f, 0f, 720f );
							yield return new WaitForSeconds( 1f );
							break;
	
						case 7:
							yield return new WaitForSeconds( 2f );
							// Cases 7 to 10 place one cannon each. Case 7 uses the five-argument
							// overload, so its interval is 0; cases 8 to 10 pass an interval of 1
							// or 2.5.
							setObjectNewPositionCannon( -3.1f, obCannon, 35, 1.4f, 0.8f );
							yield return new WaitForSeconds( 0.5f );
							break;
	
						case 8:
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPositionCannon( -3.1f, obCannon, -35, 1.4f, 0.8f, 1 );
							yield return new WaitForSeconds( 2f );
							break;
	
						case 9:
							yield return new WaitForSeconds( 1f );
							// Height 3.1 with angle 180 puts this cannon at the opposite height
							// from the -3.1 cannons, rotated 180 degrees about z.
							setObjectNewPositionCannon( 3.1f, obCannon, 180, 0, 0.3f, 1 );
							yield return new WaitForSeconds( 1f );
							break;
	
						case 10:
							yield return new WaitForSeconds( 1f );

							setObjectNewPositionCannon( -3.1f, obCannon, 0, 0f, 1.5f, 2.5f );
						
							yield return new WaitForSeconds( 1f );
							break;
	
						case 11:
							yield return new WaitForSeconds( 1f );
							// The lever cases wait 4.5 seconds after placing, one of the longest
							// tails in level 1.
							setObjectNewLever1( obLever1, -6f, true );
							yield return new WaitForSeconds( 4.5f );
							break;
	
						case 12:
							yield return new WaitForSeconds( 1f );
							setObjectNewLever2( obLever2, -6f, true );
							yield return new WaitForSeconds( 4.5f );
							break;
	
						case 13:
							yield return new WaitForSeconds( 3f );
							// A gate with key_top 0 and key_dist -2, after a 3-second lead-in.
							setObjectNewPositionGate( 0f, obGate, 0f, -2f );
							yield return new WaitForSeconds( 1f );
							break;
	
						case 14:
							yield return new WaitForSeconds( 2f );
							// A ring followed by a 5-second wait, the longest tail in level 1.
							setObjectNewPositionRing( obRing, 1f );
							yield return new WaitForSeconds( 5f );
							break;
	
						case 15:
							yield return new WaitForSeconds( 1f );
	
							// Eight top blades 0.2 seconds apart, a 1-second gap, then eight
							// bottom blades; case 16 plays the same rows in the opposite order. If
							// a blade pool has fewer idle elements than the calls in flight, the
							// surplus calls place nothing.
							setObjectNewPositionBlade( 0f, obBlade_top, 0.7f );
							yield return new WaitForSeconds( 0.2f );
							setObjectNewPositionBlade( 0f, obBlade_top, 0.7f );
							yield return new WaitForSeconds( 0.2f );
							setObjectNewPositionBlade( 0f, obBlade_top, 0.7f );
							yield return new WaitForSeconds( 0.2f );
							setObjectNewPositionBlade( 0f, obBlade_top, 0.7f );
							yield return new WaitForSeconds( 0.2f );
							setObjectNewPositionBlade( 0f, obBlade_top, 0.7f );
							yield return new WaitForSeconds( 0.2f );
							setObjectNewPositionBlade( 0f, obBlade_top, 0.7f );
							yield return new WaitForSeconds( 0.2f );
							setObjectNewPositionBlade( 0f, obBlade_top, 0.7f );
							yield return new WaitForSeconds( 0.2f );
							setObjectNewPositionBlade( 0f, obBlade_top, 0.7f );
							yield return new WaitForSeconds( 1f );
	
							setObjectNewPositionBlade( 0f, obBlade_bot, 0.7f );
							yield return new WaitForSeconds( 0.2f );
							setObjectNewPositionBlade( 0f, obBlade_bot, 0.7f );
							yield return new WaitForSeconds( 0.2f );
							setObjectNewPositionBlade( 0f, obBlade_bot, 0.7f );
							yield return new WaitForSeconds( 0.2f );
							setObjectNewPositionBlade( 0f, obBlade_bot, 0.7f );
							yield return new WaitForSeconds( 0.2f );
							setObjectNewPositionBlade( 0f, obBlade_bot, 0.7f );
							yield return new WaitForSeconds( 0.2f );
							setObjectNewPositionBlade( 0f, obBlade_bot, 0.7f );
							yield return new WaitForSeconds( 0.2f );
							setObjectNewPositionBlade( 0f, obBlade_bot, 0.7f );
							yield return new WaitForSeconds( 0.2f );
							setObjectNewPositionBlade( 0f, obBlade_bot, 0.7f );
							yield return new WaitForSeconds( 1f );
							break;
	
						case 16:
							yield return new WaitForSeconds( 1f );
	
							setObjectNewPositionBlade( 0f, obBlade_bot, 0.7f );
							yield return new WaitForSeconds( 0.2f );
							setObjectNewPositionBlade( 0f, obBlade_bot, 0.7f );
							yield return new WaitForSeconds( 0.2f );
							setObjectNewPositionBlade( 0f, obBlade_bot, 0.7f );
							yield return new WaitForSeconds( 0.2f );
							setObjectNewPositionBlade( 0f, obBlade_bot, 0.7f );
							yield return new WaitForSeconds( 0.2f );
							setObjectNewPositionBlade( 0f, obBlade_bot, 0.7f );
							yield return new WaitForSeconds( 0.2f );
							setObjectNewPositionBlade( 0f, obBlade_bot, 0.7f );
							yield return new WaitForSeconds( 0.2f );
							setObjectNewPositionBlade( 0f, obBlade_bot, 0.7f );
							yield return new WaitForSeconds( 0.2f );
							setObjectNewPositionBlade( 0f, obBlade_bot, 0.7f );
							yield return new WaitForSeconds( 1f );
	
							setObjectNewPositionBlade( 0f, obBlade_top, 0.7f );
							yield return new WaitForSeconds( 0.2f );
							setObjectNewPositionBlade( 0f, obBlade_top, 0.7f );
							yield return new WaitForSeconds( 0.2f );
							setObjectNewPositionBlade( 0f, obBlade_top, 0.7f );
							yield return new WaitForSeconds( 0.2f );
							setObjectNewPositionBlade( 0f, obBlade_top, 0.7f );
							yield return new WaitForSeconds( 0.2f );
							setObjectNewPositionBlade( 0f, obBlade_top, 0.7f );
							yield return new WaitForSeconds( 0.2f );
							setObjectNewPositionBlade( 0f, obBlade_top, 0.7f );
							yield return new WaitForSeconds( 0.2f );
							setObjectNewPositionBlade( 0f, obBlade_top, 0.7f );
							yield return new WaitForSeconds( 0.2f );
							setObjectNewPositionBlade( 0f, obBlade_top, 0.7f );
							yield return new WaitForSeconds( 1f );
							break;
					}
				}
	
				// Level 1 always hands over to level 2 after its single pattern.
				nLevel = 2;
	
				// Continue only while unlimit_res_main.bShow is false. Otherwise the chain ends
				// here with nLevel already set to 2.
				if( unlimit_res_main.bShow == false )
				{
					StartCoroutine( makePattern() );
				}
				break;
		

			case 2:
				// Level 2 plays two patterns. patternCount goes 3, 4, 5 and is reset to -1 after
				// the loop.
				patternCount = 3;
				for( int pCnt = 0; pCnt < 2; pCnt ++ )
				{
					// Lead-in before each draw: 0.5 seconds before the first, 1 second before the
					// second. This comes on top of each case's own opening delay.
					if( pCnt == 0 ){ yield return new WaitForSeconds(0.5f); }
					else { yield return new WaitForSeconds(1f); }
					
					patternCount ++;
					
					// Draws 0 to 26, selecting cases 1 to 27. nPrevIndex is not consulted here, so
					// both picks can be the same case.
					pIndex = Random.Range( 0, 27 );
					switch( pIndex +1 )
					{
						// The longest level-2 sequence: top and bottom fallers from both faller
						// pools, interleaved with rounders at heights from -1.5 to 2.
						case 1:
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPositionFaller( 1.8f, obFaller1, 1.8f, true, true );
							yield return new WaitForSeconds( 0.4f );
							setObjectNewPosition( -1.5f, obRounder );
							yield return new WaitForSeconds( 0.1f );
							setObjectNewPositionFaller( -1.2f, obFaller1, 1.8f, true, false );
							yield return new WaitForSeconds( 0.2f );
							setObjectNewPosition( -1.5f, obRounder );
							yield return new WaitForSeconds( 0.2f );
							setObjectNewPositionFaller( 1f, obFaller1, 1.8f, true, true );
							yield return new WaitForSeconds( 0.4f );
							setObjectNewPositionFaller( 1.8f, obFaller1, 1.8f, true, true );
							yield return new WaitForSeconds( 0.3f );
							setObjectNewPositionFaller( -1.8f, obFaller1, 1.8f, true, false );
							yield return new WaitForSeconds( 0.4f );
							setObjectNewPositionFaller( -1.5f, obFaller2, 1.8f, true, false );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPositionFaller( 1.2f, obFaller2, 1.8f, true, true );
							yield return new WaitForSeconds( 0.1f );
							setObjectNewPositionFaller( -1.2f, obFaller2, 1.8f, true, false );
							yield return new WaitForSeconds( 0.4f );
							setObjectNewPosition( 2f, obRounder );
							yield return new WaitForSeconds( 0.4f );
							setObjectNewPositionFaller( -1.8f, obFaller2, 1.8f, true, false );
							yield return new WaitForSeconds( 0.1f );
							setObjectNewPosition( 1.5f, obRounder );
							yield return new WaitForSeconds( 0.5f );
							break;
	
						case 2: 
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPositionFaller( 1.7f, obFaller1, 1.8f, true, true );
							yield return new WaitForSeconds( 0.4f );
							setObjectNewPositionFaller( -1.7f, obFaller1, 1.8f, true, false );
							yield return new WaitForSeconds( 0.4f );
							setObjectNewPosition( 2f, obRounder );
							yield return new WaitForSeconds( 0.2f );
							setObjectNewPosition( 1.8f, obRounder );
							yield return new WaitForSeconds( 0.1f );
							setObjectNewPositionFaller( -1.4f, obFaller1, 1.8f, true, false );
							yield return new WaitForSeconds( 0.1f );
							setObjectNewPositionFaller( 1.9f, obFaller1, 1.8f, true, true );
							yield return new WaitForSeconds( 0.4f );
							setObjectNewPositionFaller( -1.6f, obFaller1, 1.8f, true, false );
							yield return new WaitForSeconds( 0.7f );
							setObjectNewPositionFaller( 1.8f, obFaller2, 1.8f, true, true );
							yield return new WaitForSeconds( 0.2f );
							setObjectNewPositionFaller( 1.4f, obFaller2, 1.8f, true, true );
							yield return new WaitForSeconds( 0.2f );
							setObjectNewPosition( -1.8f, obRounder );
							yield return new WaitForSeconds( 0.2f );
							setObjectNewPositionFaller( -1.7f, obFaller2, 1.8f, true, false );
							yield return new WaitForSeconds( 0.4f );
							setObjectNewPositionFaller( 1.8f, obFaller2, 1.8f, true, true );
							yield return new WaitForSeconds( 0.5f );
							break;
	
						case 3: 
							yield return new WaitForSeconds( 0.5f );
							// Top and bottom blades are placed in the same frame from separate
							// pools: eight pairs 0.4 seconds apart, all with length 0.27.
							setObjectNewPositionBlade( 0f, obBlade_top, 0.27f );
							setObjectNewPositionBlade( 0f, obBlade_bot, 0.27f );
							yield return new WaitForSeconds( 0.4f );
							setObjectNewPositionBlade( 0f, obBlade_top, 0.27f );
							setObjectNewPositionBlade( 0f, obBlade_bot, 0.27f );
							yield return new WaitForSeconds( 0.4f );
							setObjectNewPositionBlade( 0f, obBlade_top, 0.27f );
							setObjectNewPositionBlade( 0f, obBlade_bot, 0.27f );
							yield return new WaitForSeconds( 0.4f );
							setObjectNewPositionBlade( 0f, obBlade_top, 0.27f );
							setObjectNewPositionBlade( 0f, obBlade_bot, 0.27f );
							yield return new WaitForSeconds( 0.4f );
							setObjectNewPositionBlade( 0f, obBlade_top, 0.27f );
							setObjectNewPositionBlade( 0f, obBlade_bot, 0.27f );
							yield return new WaitForSeconds( 0.4f );
							setObjectNewPositionBlade( 0f, obBlade_top, 0.27f );
							setObjectNewPositionBlade( 0f, obBlade_bot, 0.27f );
							yield return new WaitForSeconds( 0.4f );
							setObjectNewPositionBlade( 0f, obBlade_top, 0.27f );
							setObjectNewPositionBlade( 0f, obBlade_bot, 0.27f );
							yield return new WaitForSeconds( 0.4f );
							setObjectNewPositionBlade( 0f, obBlade_top, 0.27f );
							setObjectNewPositionBlade( 0f, obBlade_bot, 0.27f );
							yield return new WaitForSeconds( 0.5f );
							break;
	
						case 4: 
							yield return new WaitForSeconds( 0.5f );
							// Alternates top and bottom blades of length 0.5 every 0.6 seconds,
							// fourteen in all.
							setObjectNewPositionBlade( 0f, obBlade_top, 0.5f );
							yield return new WaitForSeconds( 0.6f );
							setObjectNewPositionBlade( 0f, obBlade_bot, 0.5f );
							yield return new WaitForSeconds( 0.6f );
							setObjectNewPositionBlade( 0f, obBlade_top, 0.5f );
							yield return new WaitForSeconds( 0.6f );
							setObjectNewPositionBlade( 0f, obBlade_bot, 0.5f );
							yield return new WaitForSeconds( 0.6f );
							setObjectNewPositionBlade( 0f, obBlade_top, 0.5f );
							yield return new WaitForSeconds( 0.6f );
							setObjectNewPositionBlade( 0f, obBlade_bot, 0.5f );
							yield return new WaitForSeconds( 0.6f );
							setObjectNewPositionBlade( 0f, obBlade_top, 0.5f );
							yield return new WaitForSeconds( 0.6f );
							setObjectNewPositionBlade( 0f, obBlade_bot, 0.5f );
							yield return new WaitForSeconds( 0.6f );
							setObjectNewPositionBlade( 0f, obBlade_top, 0.5f );
							yield return new WaitForSeconds( 0.6f );
							setObjectNewPositionBlade( 0f, obBlade_bot, 0.5f );
							yield return new WaitForSeconds( 0.6f );
							setObjectNewPositionBlade( 0f, obBlade_top, 0.5f );
							yield return new WaitForSeconds( 0.6f );
							setObjectNewPositionBlade( 0f, obBlade_bot, 0.5f );
							yield return new WaitForSeconds( 0.6f );
							setObjectNewPositionBlade( 0f, obBlade_top, 0.5f );
							yield return new WaitForSeconds( 0.6f );
							setObjectNewPositionBlade( 0f, obBlade_bot, 0.5f );
							yield return new WaitForSeconds( 0.5f );
							break;
	
						case 5: 
							yield return new WaitForSeconds( 3f );
							// Cases 5 and 6 differ only in key_top: 1.5 versus -1.5.
							setObjectNewPositionGate( 0f, obGate, 1.5f, -2f );
							yield return new WaitForSeconds( 0.5f );
							break;
	
						case 6: 
							yield return new WaitForSeconds( 3f );
							setObjectNewPositionGate( 0f, obGate, -1.5f, -2f );
							yield return new WaitForSeconds( 0.5f );
							break;
	
						// Two labels share one body, so this wave run is drawn with probability
						// 2/27 instead of 1/27. It places eight waves with dist 4.5, 0.5 seconds
						// apart.
						case 7: 
						case 8: 
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPositionWave( 0f, obWave, 4.5f );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPositionWave( 0f, obWave, 4.5f );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPositionWave( 0f, obWave, 4.5f );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPositionWave( 0f, obWave, 4.5f );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPositionWave( 0f, obWave, 4.5f );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPositionWave( 0f, obWave, 4.5f );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPositionWave( 0f, obWave, 4.5f );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPositionWave( 0f, obWave, 4.5f );
							yield return new WaitForSeconds( 0.5f );
							break;
	
						case 9: 
							yield return new WaitForSeconds( 0.5f );
							// Stone cases 9 to 13 vary the height, speed and x/y values passed to
							// Barr_stone, while rotate stays 0.
							setObjectNewStone( obStone, 0f, 0.2f, 0f, 0f, 0f );
							yield return new WaitForSeconds( 1f );
							break;
	
						case 10: 
							yield return new WaitForSeconds( 0.5f );
							setObjectNewStone( obStone, 2f, 0.5f, 2f, 0f, 0f );
							yield return new WaitForSeconds( 3f );
							break;
	
						case 11: 
							yield return new WaitForSeconds( 0.5f );
							setObjectNewStone( obStone, -2f, 0.5f, 2f, 0f, 0f );
							yield return new WaitForSeconds( 3f );
							break;
	
						case 12: 
							yield return new WaitForSeconds( 0.5f );
							setObjectNewStone( obStone, 2f, 1f, 0f, -2f, 0f );
							yield return new WaitForSeconds( 1f );
							break;
	
						case 13: 
							yield return new WaitForSeconds( 0.5f );
							setObjectNewStone( obStone, -2f, 1f, 2f, 2f, 0f );
							yield return new WaitForSeconds( 1f );
							break;
	
						case 14: 
							yield return new WaitForSeconds( 1.5f );
							setObjectNewPosition( -1.5f, obSpearBall );
							yield return new WaitForSeconds( 1.5f );
							break;
	
						case 15: 
							yield return new WaitForSeconds( 0.5f );
							// Four identical cannons 1 second apart: angle 0, power_y 0.65,
							// interval 1.
							setObjectNewPositionCannon( -3.1f, obCannon, 0, 0f, 0.65f, 1 );
							yield return new WaitForSeconds( 1f );
							setObjectNewPositionCannon( -3.1f, obCannon, 0, 0f, 0.65f, 1 );
							yield return new WaitForSeconds( 1f );
							setObjectNewPositionCannon( -3.1f, obCannon, 0, 0f, 0.65f, 1 );
							yield return new WaitForSeconds( 1f );
							setObjectNewPositionCannon( -3.1f, obCannon, 0, 0f, 0.65f, 1 );
							yield return new WaitForSeconds( 0.5f );
							break;
							
						case 16: 
							yield return new WaitForSeconds( 0.5f );
							// Two cannons at height 3.1, rotated 180 degrees, 2 seconds apart.
							setObjectNewPositionCannon( 3.1f, obCannon, 180, 0, 0.3f, 1 );
							yield return new WaitForSeconds( 2f );
							setObjectNewPositionCannon( 3.1f, obCannon, 180, 0, 0.3f, 1 );
							yield return new WaitForSeconds( 0.5f );
							break;
						

						case 17: 
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPositionCannon( -3.1f, obCannon, -45, 1.4f, 0.8f, 1 );
							yield return new WaitForSeconds( 3f );
							break;
	
						case 18: 
							yield return new WaitForSeconds( 0.5f );
							// Cases 18 to 20 set bDirect true. Case 20 also fires from the upper
							// height at angle -135 with a negative power_y of -1.4.
							setObjectNewPositionCannon( -3.1f, obCannon, -45, 1.4f, 0.8f, 1, true );
							yield return new WaitForSeconds( 3f );
							break;
	
						case 19: 
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPositionCannon( -3.1f, obCannon, 45, 1.4f, 0.8f, 1, true );
							yield return new WaitForSeconds( 3f );
							break;
							
						case 20: 
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPositionCannon( 3.1f, obCannon, -135, 1.4f, -1.4f, 1, true );
							yield return new WaitForSeconds( 3f );
							break;
							
						case 21: 
							yield return new WaitForSeconds( 0.5f );
							// Cases 21 to 23 pair a -45 cannon with a 45 cannon. The gap between
							// them shrinks from 2.5 to 0.9 to 0.2 seconds, and power_x is 1.4 in
							// case 21 and 1.6 after that.
							setObjectNewPositionCannon( -3.1f, obCannon, -45, 1.4f, 0.9f, 1 );
							yield return new WaitForSeconds( 2.5f );
							setObjectNewPositionCannon( -3.1f, obCannon, 45, 1.4f, 0.9f, 1 );
							yield return new WaitForSeconds( 0.5f );
							break;
							
						case 22: 
							yield return new WaitForSeconds( 1f );
							setObjectNewPositionCannon( -3.1f, obCannon, -45, 1.6f, 0.9f, 1 );
							yield return new WaitForSeconds( 0.9f );
							setObjectNewPositionCannon( -3.1f, obCannon, 45, 1.6f, 0.9f, 1 );
							yield return new WaitForSeconds( 1f );
							break;
	
						case 23: 
							yield return new WaitForSeconds( 1.5f );
							setObjectNewPositionCannon( -3.1f, obCannon, -45, 1.6f, 0.9f, 1 );
							yield return new WaitForSeconds( 0.2f );
							setObjectNewPositionCannon( -3.1f, obCannon, 45, 1.6f, 0.9f, 1 );
							yield return new WaitForSeconds( 1.5f );
							break;
	
						case 24: 
							yield return new WaitForSeconds( 2f );
						
							// Keeps the shared balls array when it already has length 2; otherwise
							// it allocates a new one whose entries start out null. Each null entry
							// is created before its fields are written, so existing instances are
							// updated in place. Example: if case 26 ran first and left four
							// entries, this case allocates a new two-slot array with two fresh
							// balls.
							if( balls == null || balls.Length != 2 )
							{
								balls = new Barr_cannon.cannon_ball[2];
							}
							
							if( balls[0] == null ){ balls[0] = new Barr_cannon.cannon_ball(); }
							balls[0].angle = 45;
							balls[0].speedX = 0.8f;
							balls[0].speedY = 0.9f;
							
							if( balls[1] == null ){ balls[1] = new Barr_cannon.cannon_ball(); }
							balls[1].angle = 45;
							balls[1].speedX = 1.6f;
							balls[1].speedY = 0.9f;
							
							// Interval 0.5 with two balls, both at 45 degrees; the second has
							// twice the first's speedX, 1.6 against 0.8.
							setObjectNewPositionCannon( -3.1f, obCannon, 0.5f, balls );
						
							yield return new WaitForSeconds( 0.5f );
							break;
	
						case 25: 
							yield return new WaitForSeconds( 0.5f );
						
							if( balls == null || balls.Length != 2 )
							{
								balls = new Barr_cannon.cannon_ball[2];
							}
							
							if( balls[0] == null ){ balls[0] = new Barr_cannon.cannon_ball(); }
							// Mirror of case 24 with both balls at -45 degrees, with a shorter
							// lead-in and a longer tail.
							balls[0].angle = -45;
							balls[0].speedX = 0.8f;
							balls[0].speedY = 0.9f;
							
							if( balls[1] == null ){ balls[1] = new Barr_cannon.cannon_ball(); }
							balls[1].angle = -45;
							balls[1].speedX = 1.6f;
							balls[1].speedY = 0.9f;
							
							setObjectNewPositionCannon( -3.1f, obCannon, 0.5f, balls );
						
							yield return new WaitForSeconds( 2f );
							break;

						case 26: 
							yield return new WaitForSeconds( 1.5f );
						
							// Four-ball volley: two balls at -45 and two at 45, each pair with
							// speedX 0.5 and 0.9, fired with interval 0.
							if( balls == null || balls.Length != 4 )
							{
								balls = new Barr_cannon.cannon_ball[4];
							}
							
							if( balls[0] == null ){ balls[0] = new Barr_cannon.cannon_ball(); }
							balls[0].angle = -45;
							balls[0].speedX = 0.5f;
							balls[0].speedY = 0.9f;
							
							if( balls[1] == null ){ balls[1] = new Barr_cannon.cannon_ball(); }
							balls[1].angle = -45;
							balls[1].speedX = 0.9f;
							balls[1].speedY = 0.9f;
							
							if( balls[2] == null ){ balls[2] = new Barr_cannon.cannon_ball(); }
							balls[2].angle = 45;
							balls[2].speedX = 0.5f;
							balls[2].speedY = 0.9f;
							
							if( balls[3] == null ){ balls[3] = new Barr_cannon.cannon_ball(); }
							balls[3].angle = 45;
							balls[3].speedX = 0.9f;
							balls[3].speedY = 0.9f;
							
							setObjectNewPositionCannon( -3.1f, obCannon, 0f, balls );
						
							yield return new WaitForSeconds( 1.5f );
							break;
	
						case 27 : 
							yield return new WaitForSeconds( 2f );
							// Two rings 3 seconds apart, followed by a 5-second tail.
							setObjectNewPositionRing( obRing, 1f );
							yield return new WaitForSeconds( 3f );
							setObjectNewPositionRing( obRing, 1f );
							yield return new WaitForSeconds( 5f );
							break;
					}
				}
	
				// Set to -1 on leaving the level. Level 3 overwrites it with 3 at its start, so
				// only level 3's reset carries over into level 4.
				patternCount = -1;
				
				// Level 2 always hands over to level 3.
				nLevel = 3;
				
				if( unlimit_res_main.bShow == false )
				{
					StartCoroutine( makePattern() );
				}
				break;
		

			case 3:
				// Level 3 has the same shape as level 2: two picks, the same 0.5- and 1-second
				// lead-ins, and patternCount going 3 to 5.
				patternCount = 3;
				for( int pCnt = 0; pCnt < 2; pCnt ++ )
				{
					if( pCnt == 0 ){ yield return new WaitForSeconds(0.5f); }
					else { yield return new WaitForSeconds(1f); }
					
					patternCount ++;
					
					// Draws 0 to 31, selecting cases 1 to 32; a repeat is possible because
					// nPrevIndex is not consulted.
					pIndex = Random.Range( 0, 32 );
					switch( pIndex + 1 )
					{
						case 1:
							// Spike patterns. Each setObjectNewPositionSpike call picks the faller
							// pool (1 or 2), the side, and a showLevel that moves the height 0.2
							// toward zero per step. Example: (2, false, 3) gives 2 - 0.6 = 1.4,
							// mirrored to -1.4, on a flipped obFaller2 object.
							yield return new WaitForSeconds( 1.5f );
							setObjectNewPositionSpike( 1, true, 0 );
							yield return new WaitForSeconds( 0.3f );
							setObjectNewPositionSpike( 1, false, 0 );
							yield return new WaitForSeconds( 0.3f );
							setObjectNewPosition( 1.8f, obRounder );
							yield return new WaitForSeconds( 0.3f );
							setObjectNewPositionSpike( 1, true, 0 );
							yield return new WaitForSeconds( 0.2f );
							setObjectNewPositionSpike( 1, false, 0 );
							yield return new WaitForSeconds( 0.3f );
							setObjectNewPositionSpike( 1, false, 2 );
							yield return new WaitForSeconds( 0.6f );
							setObjectNewPositionSpike( 2, true, 2 );
							yield return new WaitForSeconds( 0.2f );
							setObjectNewPositionSpike( 2, false, 1 );
							yield return new WaitForSeconds( 0.3f );
							setObjectNewPositionSpike( 2, true, 2 );
							yield return new WaitForSeconds( 1f );
							setObjectNewPositionSpike( 2, false, 3 );
							yield return new WaitForSeconds( 0.2f );
							setObjectNewPositionSpike( 2, false, 1 );
							yield return new WaitForSeconds( 1.5f );
							break;

						case 2:
							yield return new WaitForSeconds( 1f );
							setObjectNewPositionSpike( 1, true, 3 );
							yield return new WaitForSeconds( 0.3f );
							setObjectNewPositionSpike( 1, false, 1 );
							yield return new WaitForSeconds( 0.3f );
							setObjectNewPositionSpike( 1, true, 1 );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPositionSpike( 1, false, 1 );
							yield return new WaitForSeconds( 0.1f );
							setObjectNewPosition( 1.8f, obRounder );
							yield return new WaitForSeconds( 0.3f );
							setObjectNewPositionSpike( 1, true, 2 );
							yield return new WaitForSeconds( 0.1f );
							setObjectNewPositionSpike( 2, false, 3 );
							yield return new WaitForSeconds( 0.3f );
							setObjectNewPositionSpike( 2, false, 1 );
							yield return new WaitForSeconds( 1.5f );
							setObjectNewPositionSpike( 2, true, 2 );
							yield return new WaitForSeconds( 0.2f );
							setObjectNewPositionSpike( 2, true, 3 );
							yield return new WaitForSeconds( 0.3f );
							setObjectNewPositionSpike( 2, false, 0 );
							yield return new WaitForSeconds( 0.1f );
							setObjectNewPosition( 1.8f, obRounder );
							// A 5.5-second tail, the longest in level 3.
							yield return new WaitForSeconds( 5.5f );
							break;
	
						case 3: 
							yield return new WaitForSeconds( 1f );
							// Two levers 0.7 seconds apart at -6 and -7. Cases 3 and 4 differ only
							// in bTop.
							setObjectNewLever1( obLever1, -6f, true );
							yield return new WaitForSeconds( 0.7f );
							setObjectNewLever1( obLever1, -7f, true );
							yield return new WaitForSeconds( 5f );
							break;
	
						case 4: 
							yield return new WaitForSeconds( 1f );
							setObjectNewLever1( obLever1, -6f, false );
							yield return new WaitForSeconds( 0.7f );
							setObjectNewLever1( obLever1, -7f, false );
							yield return new WaitForSeconds( 5f );
							break;
	
						case 5: 
							yield return new WaitForSeconds( 2f );
							// A lever and a gate in one pattern. The gate's key_dist of -5 has the
							// largest magnitude of any gate in this class.
							setObjectNewLever1( obLever1, -5f, false );
							yield return new WaitForSeconds( 0.7f );
							setObjectNewPositionGate( 0f, obGate, 1.5f, -5f );
							yield return new WaitForSeconds( 1.5f );
							break;
	
						case 6: 
							yield return new WaitForSeconds( 2f );
							setObjectNewLever2( obLever2, -6f, true );
							yield return new WaitForSeconds( 4.5f );
							break;
	
						case 7: 
							yield return new WaitForSeconds( 3f );
							setObjectNewLever2( obLever2, -6f, false );
							yield return new WaitForSeconds( 4.5f );
							break;
	
						case 8: 
							yield return new WaitForSeconds( 0.5f );
							// A stone, then a spear ball 2 seconds later at -2.
							setObjectNewStone( obStone, 2f, 0.2f, 0f, 0f, 0f );
							yield return new WaitForSeconds( 2f );
							setObjectNewPosition( -2f, obSpearBall );
							yield return new WaitForSeconds( 1f );
							break;
	
						case 9: 
							yield return new WaitForSeconds( 0.5f );
							// Cases 9 and 10 place two stones at 2 and -2 in opposite orders, 1.5
							// seconds apart.
							setObjectNewStone( obStone, 2f, 0.5f, 0f, 0f, 0f );
							yield return new WaitForSeconds( 1.5f );
							setObjectNewStone( obStone, -2f, 0.5f, 0f, 0f, 0f );
							yield return new WaitForSeconds( 0.5f );
							break;
	
						case 10: 
							yield return new WaitForSeconds( 0.5f );
							setObjectNewStone( obStone, -2f, 0.5f, 0f, 0f, 0f );
							yield return new WaitForSeconds( 1.5f );
							setObjectNewStone( obStone, 2f, 0.5f, 0f, 0f, 0f );
							yield return new WaitForSeconds( 0.5f );
							break;
	
						case 11: 
							yield return new WaitForSeconds( 1f );
							// A stone near the centre paired with a wheel on the opposite side.
							// Case 11 places the stone at 0.5 and a bottom wheel at -1; case 12
							// places the stone at -0.5 and a top wheel at 1.
							setObjectNewStone( obStone, 0.5f, 0.5f, 0f, 0f, 0f );
							yield return new WaitForSeconds( 1f );
							setObjectNewPosition( -1f, obWheel_bot );
							yield return new WaitForSeconds( 1f );
							break;
	
						case 12: 
							yield return new WaitForSeconds( 1f );
							setObjectNewStone( obStone, -0.5f, 0.5f, 0f, 0f, 0f );
							yield return new WaitForSeconds( 1f );
							setObjectNewPosition( 1f, obWheel_top );
							yield return new WaitForSeconds( 1f );
							break;
	
						case 13: 
							yield return new WaitForSeconds( 1f );
							// Spear balls at -2.2 and then 2.2, 2 seconds apart; both get the
							// random tilt from setObjectNewPosition.
							setObjectNewPosition( -2.2f, obSpearBall );
							yield return new WaitForSeconds( 2f );
							setObjectNewPosition( 2.2f, obSpearBall );

							yield return new WaitForSeconds( 1f );
							break;
		
						case 14: 
							yield return new WaitForSeconds( 1.5f );
							// Four cannons 1 second apart with power_y 0.75, compared with 0.65 in
							// the matching level-2 case.
							setObjectNewPositionCannon( -3.1f, obCannon, 0, 0f, 0.75f, 1 );
							yield return new WaitForSeconds( 1f );
							setObjectNewPositionCannon( -3.1f, obCannon, 0, 0f, 0.75f, 1 );
							yield return new WaitForSeconds( 1f );
							setObjectNewPositionCannon( -3.1f, obCannon, 0, 0f, 0.75f, 1 );
							yield return new WaitForSeconds( 1f );
							setObjectNewPositionCannon( -3.1f, obCannon, 0, 0f, 0.75f, 1 );
							yield return new WaitForSeconds( 2.5f );
							break;
							
						case 15: 
							yield return new WaitForSeconds( 1.5f );
							// Three upper cannons, 2 seconds apart.
							setObjectNewPositionCannon( 3.1f, obCannon, 180, 0, 0.3f, 1 );
							yield return new WaitForSeconds( 2f );
							setObjectNewPositionCannon( 3.1f, obCannon, 180, 0, 0.3f, 1 );
							yield return new WaitForSeconds( 2f );
							setObjectNewPositionCannon( 3.1f, obCannon, 180, 0, 0.3f, 1 );
							yield return new WaitForSeconds( 1.5f );
							break;
							
						case 16: 
							yield return new WaitForSeconds( 3f );
							// bDirect cannons at 45 and then -45, 1 second apart.
							setObjectNewPositionCannon( -3.1f, obCannon, 45, 1.4f, 0.8f, 1, true );
							yield return new WaitForSeconds( 1f );
							setObjectNewPositionCannon( -3.1f, obCannon, -45, 1.4f, 0.8f, 1, true );
							yield return new WaitForSeconds( 3f );
							break;
							
						case 17: 
							yield return new WaitForSeconds( 3f );
							// The same -45/45 pair as level 2 case 23, but with 3-second waits
							// before and after.
							setObjectNewPositionCannon( -3.1f, obCannon, -45, 1.6f, 0.9f, 1 );
							yield return new WaitForSeconds( 0.2f );
							setObjectNewPositionCannon( -3.1f, obCannon, 45, 1.6f, 0.9f, 1 );
							yield return new WaitForSeconds( 3f );
							break;
	
						case 18: 
							yield return new WaitForSeconds( 2f );
							
							// Three-ball volleys. The same reuse rule applies as in level 2: a
							// length-3 array is kept, and any other length, such as the 2 left by
							// level 2, is replaced by a fresh array.
							if( balls == null || balls.Length != 3 )
							{
								balls = new Barr_cannon.cannon_ball[3];
							}
							
							if( balls[0] == null ){ balls[0] = new Barr_cannon.cannon_ball(); }
							// Three balls at 45 degrees. speedX rises 0.6, 0.9, 1.2 and speedY
							// rises 0.7, 0.8, 0.9; interval 0.
							balls[0].angle = 45;
							balls[0].speedX = 0.6f;
							balls[0].speedY = 0.7f;
							
							if( balls[1] == null ){ balls[1] = new Barr_cannon.cannon_ball(); }
							balls[1].angle = 45;
							balls[1].speedX = 0.9f;
							balls[1].speedY = 0.8f;
							
							if( balls[2] == null ){ balls[2] = new Barr_cannon.cannon_ball(); }
							balls[2].angle = 45;
							balls[2].speedX = 1.2f;
							balls[2].speedY = 0.9f;
							
							setObjectNewPositionCannon( -3.1f, obCannon, 0f, balls );
						
							yield return new WaitForSeconds( 0.5f );
							break;
							
						case 19: 
							yield return new WaitForSeconds( 0.5f );
							
							if( balls == null || balls.Length != 3 )
							{
								balls = new Barr_cannon.cannon_ball[3];
							}
							
							if( balls[0] == null ){ balls[0] = new Barr_cannon.cannon_ball(); }
							// Mirror of case 18 at -45 degrees, with a 0.5-second lead-in and a
							// 2-second tail.
							balls[0].angle = -45;
							balls[0].speedX = 0.6f;
							balls[0].speedY = 0.7f;
							
							if( balls[1] == null ){ balls[1] = new Barr_cannon.cannon_ball(); }
							balls[1].angle = -45;
							balls[1].speedX = 0.9f;
							balls[1].speedY = 0.8f;
							
							if( balls[2] == null ){ balls[2] = new Barr_cannon.cannon_ball(); }
							balls[2].angle = -45;
							balls[2].speedX = 1.2f;
							balls[2].speedY = 0.9f;
							
							setObjectNewPositionCannon( -3.1f, obCannon, 0f, balls );

							yield return new WaitForSeconds( 2f );
							break;
						

						case 20: 
							yield return new WaitForSeconds( 2f );
							setObjectNewPositionRing( obRing, 1f );
							yield return new WaitForSeconds( 3f );
							setObjectNewPositionRing( obRing, 1f );
							yield return new WaitForSeconds( 3f );
							// Together with the previous wait, this gives a 5-second tail after
							// the second ring.
							yield return new WaitForSeconds( 2f );
							break;
	
						case 21: 
							yield return new WaitForSeconds( 4f );
							// A four-cannon fan at angles 10, 45, -45 and -10 using the
							// five-argument overload (interval 0), with a coin offered midway at
							// height -2. setCoinCreate leaves the coin where it is if it is still
							// within 6 units of the camera.
							setObjectNewPositionCannon( -3.1f, obCannon, 10, 1.5f, 0.6f );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPositionCannon( -3.1f, obCannon, 45, 1f, 0.9f );
							yield return new WaitForSeconds( 0.5f );
							setCoinCreate( -2f );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPositionCannon( -3.1f, obCannon, -45, 1f, 0.9f );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPositionCannon( -3.1f, obCannon, -10, 1.5f, 0.6f );
							yield return new WaitForSeconds( 4f );
							break;

						case 22: 
							// No lead-in, so the first faller appears in the frame the pattern
							// starts. The short overload places upright fallers at 0.65 from
							// obFaller1 and 1.05 from obFaller2, every 0.5 seconds, with dist 1.8
							// and bStop false.
							setObjectNewPositionFaller( 0f, obFaller1, 1.8f );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPositionFaller( 0.4f, obFaller2, 1.8f );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPositionFaller( 0f, obFaller1, 1.8f );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPositionFaller( 0.4f, obFaller2, 1.8f );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPositionFaller( 0f, obFaller1, 1.8f );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPositionFaller( 0.4f, obFaller2, 1.8f );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPositionFaller( 0f, obFaller1, 1.8f );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPositionFaller( 0.4f, obFaller2, 1.8f );
							yield return new WaitForSeconds( 0.5f );
							break;
	
						case 23: 
							// Top and bottom blades of length 0.5 alternate every 0.5 seconds,
							// also without a lead-in.
							setObjectNewPositionBlade( 0f, obBlade_top, 0.5f );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPositionBlade( 0f, obBlade_bot, 0.5f );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPositionBlade( 0f, obBlade_top, 0.5f );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPositionBlade( 0f, obBlade_bot, 0.5f );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPositionBlade( 0f, obBlade_top, 0.5f );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPositionBlade( 0f, obBlade_bot, 0.5f );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPositionBlade( 0f, obBlade_top, 0.5f );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPositionBlade( 0f, obBlade_bot, 0.5f );
							yield return new WaitForSeconds( 0.5f );
							break;
							
						case 24: 
							// Blade length grows by 0.05 per placement, from 0.2 to 0.55,
							// alternating top and bottom.
							setObjectNewPositionBlade( 0f, obBlade_top, 0.2f );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPositionBlade( 0f, obBlade_bot, 0.25f );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPositionBlade( 0f, obBlade_top, 0.3f );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPositionBlade( 0f, obBlade_bot, 0.35f );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPositionBlade( 0f, obBlade_top, 0.4f );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPositionBlade( 0f, obBlade_bot, 0.45f );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPositionBlade( 0f, obBlade_top, 0.5f );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPositionBlade( 0f, obBlade_bot, 0.55f );
							yield return new WaitForSeconds( 0.5f );
							break;

						case 25: 
							// Ten waves with dist 3.5, 0.5 seconds apart.
							setObjectNewPositionWave( 0f, obWave, 3.5f );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPositionWave( 0f, obWave, 3.5f );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPositionWave( 0f, obWave, 3.5f );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPositionWave( 0f, obWave, 3.5f );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPositionWave( 0f, obWave, 3.5f );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPositionWave( 0f, obWave, 3.5f );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPositionWave( 0f, obWave, 3.5f );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPositionWave( 0f, obWave, 3.5f );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPositionWave( 0f, obWave, 3.5f );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPositionWave( 0f, obWave, 3.5f );
							yield return new WaitForSeconds( 0.5f );
							break;
							
						case 26: 
							// Five waves at dist 4.4, then five at 3.3.
							setObjectNewPositionWave( 0f, obWave, 4.4f );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPositionWave( 0f, obWave, 4.4f );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPositionWave( 0f, obWave, 4.4f );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPositionWave( 0f, obWave, 4.4f );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPositionWave( 0f, obWave, 4.4f );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPositionWave( 0f, obWave, 3.3f );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPositionWave( 0f, obWave, 3.3f );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPositionWave( 0f, obWave, 3.3f );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPositionWave( 0f, obWave, 3.3f );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPositionWave( 0f, obWave, 3.3f );
							yield return new WaitForSeconds( 0.5f );
							break;
	
						case 27: 
							// Block corridor patterns. Each step places a top block, a bottom
							// block or both at one of the preset heights, with spear balls and
							// wheels interleaved. setObjectNewPosition tilts every block by a
							// random -20 to 19 degrees, and calls beyond the pool size are
							// dropped.
							setObjectNewPosition( t_mid, obBlock_top );
							setObjectNewPosition( b_mid, obBlock_bot );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPosition( -1f, obSpearBall );
							
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPosition( b_sml, obBlock_bot );
							yield return new WaitForSeconds( 0.5f );
							// Two 0.5-second waits in a row act as a single 1-second step with
							// nothing placed.
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPosition( 1f, obWheel_top );
							setObjectNewPosition( b_mid, obBlock_bot );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPosition( b_mid, obBlock_bot );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPosition( b_sml, obBlock_bot );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPosition( -1.5f, obSpearBall );
							setObjectNewPosition( b_mid, obBlock_bot );
							yield return new WaitForSeconds( 0.5f );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPosition( t_sml, obBlock_top );
							setObjectNewPosition( b_mid, obBlock_bot );
							yield return new WaitForSeconds( 0.5f );
							break;
	
						case 28: 
							// Top and bottom heights change step by step. Example: t_big with
							// b_sml puts the top block at 2.0 and the bottom block at -3.2.
							setObjectNewPosition( t_sml, obBlock_top );
							setObjectNewPosition( b_mid, obBlock_bot );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPosition( t_big, obBlock_top );
							setObjectNewPosition( b_sml, obBlock_bot );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPosition( t_big, obBlock_top );
							setObjectNewPosition( b_mid, obBlock_bot );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPosition( t_sml, obBlock_top );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPosition( t_mid, obBlock_top );
							setObjectNewPosition( b_sml, obBlock_bot );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPosition( -1f, obWheel_bot );
							
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPosition( t_sml, obBlock_top );
							setObjectNewPosition( b_mid, obBlock_bot );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPosition( t_big, obBlock_top );
							setObjectNewPosition( b_sml, obBlock_bot );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPosition( t_big, obBlock_top );
							setObjectNewPosition( b_sml, obBlock_bot );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPosition( t_mid, obBlock_top );
							setObjectNewPosition( b_mid, obBlock_bot );
							yield return new WaitForSeconds( 0.5f );
							break;
							
						case 29: 
							setObjectNewPosition( t_mid, obBlock_top );
							setObjectNewPosition( b_mid, obBlock_bot );
							yield return new WaitForSeconds( 0.5f );
							// A spear ball at -1.5 with b_big below it, and later a top wheel at
							// 1.2, break up the corridor.
							setObjectNewPosition( -1.5f, obSpearBall );
							setObjectNewPosition( b_big, obBlock_bot );
							yield return new WaitForSeconds( 0.5f );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPosition( 1.2f, obWheel_top );
							setObjectNewPosition( b_mid, obBlock_bot );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPosition( b_mid, obBlock_bot );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPosition( t_mid, obBlock_top );
							setObjectNewPosition( b_mid, obBlock_bot );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPosition( t_big, obBlock_top );
							setObjectNewPosition( b_mid, obBlock_bot );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPosition( b_mid, obBlock_bot );
							yield return new WaitForSeconds( 0.5f );
							
							setObjectNewPosition( -1.5f, obSpearBall );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPosition( b_mid, obBlock_bot );
							yield return new WaitForSeconds( 0.5f );
							break; 
	
						case 30:
							// Opens with t_sml over b_mid and closes with a bottom wheel at -1.1
							// followed by a spear ball.
							setObjectNewPosition( t_sml, obBlock_top );
							setObjectNewPosition( b_mid, obBlock_bot );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPosition( b_mid, obBlock_bot );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPosition( -1.5f, obSpearBall );
							yield return new WaitForSeconds( 0.5f );
							
							setObjectNewPosition( b_mid, obBlock_bot );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPosition( t_sml, obBlock_top );
							setObjectNewPosition( b_mid, obBlock_bot );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPosition( t_mid, obBlock_top );
							setObjectNewPosition( b_sml, obBlock_bot );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPosition( t_mid, obBlock_top );
							setObjectNewPosition( b_mid, obBlock_bot );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPosition( t_mid, obBlock_top );
							setObjectNewPosition( b_sml, obBlock_bot );
							yield return new WaitForSeconds( 0.5f );
							
							setObjectNewPosition( t_sml, obBlock_top );
							setObjectNewPosition( -1.1f, obWheel_bot );
							yield return new WaitForSeconds( 0.5f );
							
							setObjectNewPosition( -1.5f, obSpearBall );
							setObjectNewPosition( b_mid, obBlock_bot );
							yield return new WaitForSeconds( 0.5f );
							break; 
							
						case 31: 
							// The doubled waits give 1-second gaps, one before the final spear
							// ball and one after it.
							setObjectNewPosition( t_mid, obBlock_top );
							setObjectNewPosition( b_mid, obBlock_bot );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPosition( t_big, obBlock_top );
							setObjectNewPosition( b_mid, obBlock_bot );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPosition( t_big, obBlock_top );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPosition( b_mid, obBlock_bot );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPosition( -1.5f, obSpearBall );
							setObjectNewPosition( b_mid, obBlock_bot );
							yield return new WaitForSeconds( 0.5f );
							
							setObjectNewPosition( b_mid, obBlock_bot );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPosition( t_sml, obBlock_top );
							setObjectNewPosition( b_mid, obBlock_bot );
							yield return new WaitForSeconds( 0.5f );
							yield return new WaitForSeconds( 0.5f );

							setObjectNewPosition( -1.5f, obSpearBall );
							yield return new WaitForSeconds( 0.5f );
							yield return new WaitForSeconds( 0.5f );

							break;
	
						case 32: 
							// Mostly mid-height blocks, with spear balls at -1.5 and -2.
							setObjectNewPosition( t_mid, obBlock_top );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPosition( b_mid, obBlock_bot );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPosition( -1.5f, obSpearBall );
							
							setObjectNewPosition( b_mid, obBlock_bot );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPosition( b_mid, obBlock_bot );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPosition( t_sml, obBlock_top );
							setObjectNewPosition( b_mid, obBlock_bot );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPosition( t_mid, obBlock_top );
							setObjectNewPosition( b_mid, obBlock_bot );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPosition( t_mid, obBlock_top );
							setObjectNewPosition( b_mid, obBlock_bot );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPosition( t_mid, obBlock_top );
							yield return new WaitForSeconds( 0.5f );
							setObjectNewPosition( b_mid, obBlock_bot );
							yield return new WaitForSeconds( 0.5f );
							
							setObjectNewPosition( -2f, obSpearBall );
							setObjectNewPosition( b_mid, obBlock_bot );
							yield return new WaitForSeconds( 0.5f );
							break;
					}
				}
	
				// Level 3 ends by offering a coin at height 0 before handing over to level 4.
				setCoinCreate();

				// Set to -1 so that the first level-4 increment yields 0.
				patternCount = -1;
				
				// Level 3 always hands over to level 4, which then repeats itself.
				nLevel = 4;
				
				if( unlimit_res_main.bShow == false )
				{
					StartCoroutine( makePattern() );
				}
				break;
		

			case 4:
				// Each level-4 run plays one pattern after a 1-second lead-in, then reschedules
				// itself with nLevel still 4.
				yield return new WaitForSeconds( 1f );
	
				// Counts level-4 runs from 0; the coin check after the switch reads this value.
				patternCount ++;
				
				// Rejection sampling: draws 0 to 24 until the value differs from nPrevIndex, then
				// records it. Each draw is accepted with chance 24/25, so the loop ends quickly.
				// Example: on the first level-4 run, nPrevIndex still holds the pIndex copied in
				// level 1 (1 by default), so case 2 cannot open level 4.
				while( true )
				{
					pIndex = Random.Range( 0, 25 );
	
					if( nPrevIndex != pIndex )
					{
						nPrevIndex = pIndex;
						break;
					}
				}
				
				switch( pIndex +1 )
				{
					case 1:
						// Cases 1 to 8 are block corridors like those in level 3, using b_big more
						// often and the same spear-ball and wheel placements.
						setObjectNewPosition( t_mid, obBlock_top );
						setObjectNewPosition( b_mid, obBlock_bot );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPosition( -1f, obSpearBall );
						setObjectNewPosition( b_big, obBlock_bot );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPosition( b_sml, obBlock_bot );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPosition( b_big, obBlock_bot );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPosition( 1f, obWheel_top );
						setObjectNewPosition( b_mid, obBlock_bot );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPosition( b_mid, obBlock_bot );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPosition( b_sml, obBlock_bot );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPosition( -1.5f, obSpearBall );
						setObjectNewPosition( b_mid, obBlock_bot );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPosition( b_big, obBlock_bot );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPosition( t_sml, obBlock_top );
						setObjectNewPosition( b_mid, obBlock_bot );
						yield return new WaitForSeconds( 0.5f );
						break;
	
					case 2:
						setObjectNewPosition( t_sml, obBlock_top );
						setObjectNewPosition( b_mid, obBlock_bot );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPosition( t_big, obBlock_top );
						setObjectNewPosition( b_sml, obBlock_bot );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPosition( t_big, obBlock_top );
						setObjectNewPosition( b_mid, obBlock_bot );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPosition( t_sml, obBlock_top );
						setObjectNewPosition( b_big, obBlock_bot );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPosition( t_mid, obBlock_top );
						setObjectNewPosition( b_sml, obBlock_bot );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPosition( -1f, obWheel_bot );
						
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPosition( t_sml, obBlock_top );
						setObjectNewPosition( b_mid, obBlock_bot );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPosition( t_big, obBlock_top );
						setObjectNewPosition( b_sml, obBlock_bot );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPosition( t_big, obBlock_top );
						setObjectNewPosition( b_sml, obBlock_bot );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPosition( t_mid, obBlock_top );
						setObjectNewPosition( b_mid, obBlock_bot );
						yield return new WaitForSeconds( 0.5f );
						break;
						
					case 3:
						setObjectNewPosition( t_mid, obBlock_top );
						setObjectNewPosition( b_mid, obBlock_bot );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPosition( -1.5f, obSpearBall );
						setObjectNewPosition( b_big, obBlock_bot );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPosition( b_big, obBlock_bot );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPosition( 1.2f, obWheel_top );
						setObjectNewPosition( b_mid, obBlock_bot );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPosition( b_mid, obBlock_bot );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPosition( t_mid, obBlock_top );
						setObjectNewPosition( b_mid, obBlock_bot );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPosition( t_big, obBlock_top );
						setObjectNewPosition( b_mid, obBlock_bot );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPosition( b_mid, obBlock_bot );
						yield return new WaitForSeconds( 0.5f );
						
						setObjectNewPosition( -1.5f, obSpearBall );
						setObjectNewPosition( b_big, obBlock_bot );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPosition( b_mid, obBlock_bot );
						yield return new WaitForSeconds( 0.5f );
						break; 
						
					case 4:
						setObjectNewPosition( t_sml, obBlock_top );
						setObjectNewPosition( b_mid, obBlock_bot );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPosition( b_mid, obBlock_bot );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPosition( -1.5f, obSpearBall );
						setObjectNewPosition( b_big, obBlock_bot );
						yield return new WaitForSeconds( 0.5f );
						
						setObjectNewPosition( b_mid, obBlock_bot );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPosition( t_sml, obBlock_top );
						setObjectNewPosition( b_mid, obBlock_bot );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPosition( t_mid, obBlock_top );
						setObjectNewPosition( b_sml, obBlock_bot );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPosition( t_mid, obBlock_top );
						setObjectNewPosition( b_mid, obBlock_bot );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPosition( t_mid, obBlock_top );
						setObjectNewPosition( b_sml, obBlock_bot );
						yield return new WaitForSeconds( 0.5f );
						
						setObjectNewPosition( t_sml, obBlock_top );
						setObjectNewPosition( -1.1f, obWheel_bot );
						yield return new WaitForSeconds( 0.5f );
						
						setObjectNewPosition( -1.5f, obSpearBall );
						setObjectNewPosition( b_mid, obBlock_bot );
						yield return new WaitForSeconds( 0.5f );
						break; 
						
					case 5:
						setObjectNewPosition( t_mid, obBlock_top );
						setObjectNewPosition( b_mid, obBlock_bot );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPosition( t_big, obBlock_top );
						setObjectNewPosition( b_mid, obBlock_bot );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPosition( t_big, obBlock_top );
						setObjectNewPosition( b_big, obBlock_bot );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPosition( b_mid, obBlock_bot );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPosition( -1.5f, obSpearBall );
						setObjectNewPosition( b_mid, obBlock_bot );
						yield return new WaitForSeconds( 0.5f );
						
						setObjectNewPosition( b_mid, obBlock_bot );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPosition( t_sml, obBlock_top );
						setObjectNewPosition( b_mid, obBlock_bot );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPosition( b_big, obBlock_bot );
						yield return new WaitForSeconds( 0.5f );

						
						setObjectNewPosition( -1.5f, obSpearBall );
						setObjectNewPosition( b_big, obBlock_bot );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPosition( b_big, obBlock_bot );
						yield return new WaitForSeconds( 0.5f );

						break;

					case 6:
						setObjectNewPosition( t_mid, obBlock_top );
						setObjectNewPosition( b_big, obBlock_bot );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPosition( b_mid, obBlock_bot );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPosition( -1.5f, obSpearBall );
						setObjectNewPosition( b_mid, obBlock_bot );
						yield return new WaitForSeconds( 0.5f );
						
						setObjectNewPosition( b_mid, obBlock_bot );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPosition( t_sml, obBlock_top );
						setObjectNewPosition( b_mid, obBlock_bot );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPosition( t_mid, obBlock_top );
						setObjectNewPosition( b_mid, obBlock_bot );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPosition( t_mid, obBlock_top );
						setObjectNewPosition( b_mid, obBlock_bot );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPosition( t_mid, obBlock_top );
						setObjectNewPosition( b_big, obBlock_bot );
						yield return new WaitForSeconds( 0.5f );
						
						setObjectNewPosition( b_mid, obBlock_bot );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPosition( -2f, obSpearBall );
						setObjectNewPosition( b_mid, obBlock_bot );
						yield return new WaitForSeconds( 0.5f );

						break;
	
					case 7: 
						setObjectNewPosition( -2f, obSpearBall );
						setObjectNewPosition( b_mid, obBlock_bot );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPosition( b_big, obBlock_bot );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPosition( b_mid, obBlock_bot );
						yield return new WaitForSeconds( 0.5f );
						
						setObjectNewPosition( t_mid, obBlock_top );
						setObjectNewPosition( b_mid, obBlock_bot );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPosition( t_big, obBlock_top );
						setObjectNewPosition( b_big, obBlock_bot );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPosition( b_mid, obBlock_bot );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPosition( -1.5f, obSpearBall );
						setObjectNewPosition( b_mid, obBlock_bot );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPosition( b_mid, obBlock_bot );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPosition( b_big, obBlock_bot );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPosition( 1f, obWheel_top );
						setObjectNewPosition( b_mid, obBlock_bot );
						yield return new WaitForSeconds( 0.5f );

						break;
						
					case 8: 
						setObjectNewPosition( -2f, obSpearBall );
						setObjectNewPosition( b_mid, obBlock_bot );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPosition( b_mid, obBlock_bot );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPosition( t_mid, obBlock_top );
						setObjectNewPosition( -1f, obWheel_bot );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPosition( t_mid, obBlock_top );
						setObjectNewPosition( b_mid, obBlock_bot );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPosition( b_mid, obBlock_bot );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPosition( -1.5f, obSpearBall );
						setObjectNewPosition( b_mid, obBlock_bot );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPosition( b_mid, obBlock_bot );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPosition( t_sml, obBlock_top );
						setObjectNewPosition( b_mid, obBlock_bot );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPosition( t_sml, obBlock_top );
						setObjectNewPosition( b_mid, obBlock_bot );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPosition( t_sml, obBlock_top );
						setObjectNewPosition( b_big, obBlock_bot );
						yield return new WaitForSeconds( 0.5f );
						break;
	
					case 9:
						// Blade lengths grow from 0.2 to 0.55, as in level 3 case 24.
						setObjectNewPositionBlade( 0f, obBlade_top, 0.2f );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPositionBlade( 0f, obBlade_bot, 0.25f );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPositionBlade( 0f, obBlade_top, 0.3f );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPositionBlade( 0f, obBlade_bot, 0.35f );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPositionBlade( 0f, obBlade_top, 0.4f );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPositionBlade( 0f, obBlade_bot, 0.45f );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPositionBlade( 0f, obBlade_top, 0.5f );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPositionBlade( 0f, obBlade_bot, 0.55f );
						yield return new WaitForSeconds( 0.5f );
						break;
	
					case 10:
						// Five waves at dist 3.5, then five at 3.3.
						setObjectNewPositionWave( 0f, obWave, 3.5f );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPositionWave( 0f, obWave, 3.5f );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPositionWave( 0f, obWave, 3.5f );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPositionWave( 0f, obWave, 3.5f );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPositionWave( 0f, obWave, 3.5f );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPositionWave( 0f, obWave, 3.3f );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPositionWave( 0f, obWave, 3.3f );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPositionWave( 0f, obWave, 3.3f );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPositionWave( 0f, obWave, 3.3f );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPositionWave( 0f, obWave, 3.3f );
						yield return new WaitForSeconds( 0.5f );
						break;
	
					case 11:
						// Spike runs like those in level 3 cases 1 and 2, with higher showLevel
						// values (2 to 4) and bolts added. showLevel 4 gives 1.2, so a bottom
						// spike passes -1.2 and a top spike passes 0.7 + 0.65 = 1.35.
						setObjectNewPositionSpike( 1, true, 2 );
						yield return new WaitForSeconds( 0.3f );
						setObjectNewPositionSpike( 1, false, 2 );
						yield return new WaitForSeconds( 0.3f );
						setObjectNewPosition( 1.8f, obRounder );
						yield return new WaitForSeconds( 0.3f );
						setObjectNewPositionSpike( 1, true, 2 );
						yield return new WaitForSeconds( 0.2f );
						setObjectNewPositionSpike( 1, false, 2 );
						yield return new WaitForSeconds( 0.3f );
						setObjectNewPositionSpike( 1, false, 3 );
						// The bolt is placed in the same frame as a spike; they come from
						// different pools.
						setObjectNewBolt( obBolt, 0f, true, 1f );
						yield return new WaitForSeconds( 0.6f );
						setObjectNewPositionSpike( 2, true, 3 );
						yield return new WaitForSeconds( 0.2f );
						setObjectNewPositionSpike( 2, false, 2 );
						yield return new WaitForSeconds( 0.3f );
						setObjectNewPositionSpike( 2, true, 3 );
						setObjectNewBolt( obBolt, 0f, true, 1f );
						yield return new WaitForSeconds( 1f );
						setObjectNewPositionSpike( 2, false, 4 );
						yield return new WaitForSeconds( 0.2f );
						setObjectNewPositionSpike( 2, false, 2 );
						yield return new WaitForSeconds( 0.5f );
						break;

					case 12:
						setObjectNewPositionSpike( 1, true, 4 );
						yield return new WaitForSeconds( 0.3f );
						setObjectNewPositionSpike( 1, false, 2 );
						yield return new WaitForSeconds( 0.3f );
						setObjectNewPositionSpike( 1, true, 2 );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPositionSpike( 1, false, 2 );
						setObjectNewBolt( obBolt, 0f, true, 1f );
						yield return new WaitForSeconds( 0.1f );
						setObjectNewPosition( 1.8f, obRounder );
						yield return new WaitForSeconds( 0.3f );
						setObjectNewPositionSpike( 1, true, 3 );
						yield return new WaitForSeconds( 0.1f );
						setObjectNewPositionSpike( 2, false, 4 );
						yield return new WaitForSeconds( 0.3f );
						setObjectNewPositionSpike( 2, false, 2 );
						yield return new WaitForSeconds( 1.5f );
						setObjectNewPositionSpike( 2, true, 3 );
						yield return new WaitForSeconds( 0.2f );
						setObjectNewPositionSpike( 2, true, 4 );
						setObjectNewBolt( obBolt, 0f, true, 1f );
						yield return new WaitForSeconds( 0.3f );
						setObjectNewPositionSpike( 2, false, 2 );
						yield return new WaitForSeconds( 0.1f );
						setObjectNewPosition( 1.8f, obRounder );
						yield return new WaitForSeconds( 0.5f );
						break;
	
					case 13:
						// A top block at 3, then five bullets stepping from 2 down to -2 every 0.5
						// seconds, with a bottom spike midway. No wait follows the last bullet, so
						// the next run begins after the coin check and its own 1-second lead-in.
						setObjectNewPosition( 3f, obBlock_top );
						setObjectNewBullet( obBullet, 2f );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewBullet( obBullet, 1f );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPositionSpike( 1, false, 3 );
						setObjectNewBullet( obBullet, 0f );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewBullet( obBullet, -1f );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewBullet( obBullet, -2f );
						break;
					
					case 14:
						yield return new WaitForSeconds( 0.5f );
						// A single smash obstacle, between a 0.5-second lead-in and a 1-second
						// tail.
						setObjectNewSmash( obSmash );
						yield return new WaitForSeconds( 1f );
						break;

					case 15:
						yield return new WaitForSeconds( 0.5f );
						// Two stones with speed 2. The first also passes x 1 and rotate 720; the
						// second passes y -2.
						setObjectNewStone( obStone, -1f, 2f, 1f, 0f, 720f );
						yield return new WaitForSeconds( 1.5f );
						setObjectNewStone( obStone, 0f, 2f, 0f, -2f, 0f );
						yield return new WaitForSeconds( 1f );
						break;
	
					case 16: 
						setObjectNewPositionFaller( 0f, obFaller1, 1.8f );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPositionFaller( 0.4f, obFaller2, 1.8f );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPositionFaller( 0f, obFaller1, 1.8f );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPositionFaller( 0.4f, obFaller2, 1.8f );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPositionFaller( 0f, obFaller1, 1.8f );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPositionFaller( 0.4f, obFaller2, 1.8f );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPositionFaller( 0f, obFaller1, 1.8f );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPositionFaller( 0.4f, obFaller2, 1.8f );
						yield return new WaitForSeconds( 0.5f );
						// Two bullets are requested from one pool in the same frame. The second
						// call gets a different bullet only if the first one's resetData makes its
						// isShow return true.
						setObjectNewBullet( obBullet, 0f );
						setObjectNewBullet( obBullet, 1f );
						break;
	
					case 17: 
						// Five bolts 0.4 seconds apart, with no tail wait.
						setObjectNewBolt( obBolt, 0f, true, 1f );
						yield return new WaitForSeconds( 0.4f );
						setObjectNewBolt( obBolt, 0f, true, 1f );
						yield return new WaitForSeconds( 0.4f );
						setObjectNewBolt( obBolt, 0f, true, 1f );
						yield return new WaitForSeconds( 0.4f );
						setObjectNewBolt( obBolt, 0f, true, 1f );
						yield return new WaitForSeconds( 0.4f );
						setObjectNewBolt( obBolt, 0f, true, 1f );
						break;
	
					case 18:
						yield return new WaitForSeconds( 0.5f );
						// Cases 18 and 19 swap the heights 1.5 and -1.5 between their two stones,
						// which pass x values of 2 and -2 at speed 1.
						setObjectNewStone( obStone, 1.5f, 1f, 2f, 0f, 0f );
						yield return new WaitForSeconds( 1.5f );
						setObjectNewStone( obStone, -1.5f, 1f, -2f, 0f, 0f );
						yield return new WaitForSeconds( 1f );
						break;
	
					case 19: 
						yield return new WaitForSeconds( 0.5f );
						setObjectNewStone( obStone, -1.5f, 1f, 2f, 0f, 0f );
						yield return new WaitForSeconds( 1.5f );
						setObjectNewStone( obStone, 1.5f, 1f, -2f, 0f, 0f );
						yield return new WaitForSeconds( 1f );
						break;
						
					case 20: 
						yield return new WaitForSeconds( 0.5f );
						// Stones at 1.5 and -1.5 with y values of -2 and 2 and speed 0.5.
						setObjectNewStone( obStone, 1.5f, 0.5f, 0f, -2f, 0f );
						yield return new WaitForSeconds( 1.5f );
						setObjectNewStone( obStone, -1.5f, 0.5f, 0f, 2f, 0f );
						yield return new WaitForSeconds( 0.5f );
						break;
						
	
					case 21:
						// Top blade length ramps 0.5, 0.7, 0.9, 1.1 and back down to 0.5 at
						// 0.2-second spacing; the bottom row then repeats the ramp after a
						// 0.5-second gap.
						setObjectNewPositionBlade( 0f, obBlade_top, 0.5f );
						yield return new WaitForSeconds( 0.2f );
						setObjectNewPositionBlade( 0f, obBlade_top, 0.7f );
						yield return new WaitForSeconds( 0.2f );
						setObjectNewPositionBlade( 0f, obBlade_top, 0.9f );
						yield return new WaitForSeconds( 0.2f );
						setObjectNewPositionBlade( 0f, obBlade_top, 1.1f );
						yield return new WaitForSeconds( 0.2f );
						setObjectNewPositionBlade( 0f, obBlade_top, 0.9f );
						yield return new WaitForSeconds( 0.2f );
						setObjectNewPositionBlade( 0f, obBlade_top, 0.7f );
						yield return new WaitForSeconds( 0.2f );
						setObjectNewPositionBlade( 0f, obBlade_top, 0.5f );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPositionBlade( 0f, obBlade_bot, 0.5f );
						yield return new WaitForSeconds( 0.2f );
						setObjectNewPositionBlade( 0f, obBlade_bot, 0.7f );
						yield return new WaitForSeconds( 0.2f );
						setObjectNewPositionBlade( 0f, obBlade_bot, 0.9f );
						yield return new WaitForSeconds( 0.2f );
						setObjectNewPositionBlade( 0f, obBlade_bot, 1.1f );
						yield return new WaitForSeconds( 0.2f );
						setObjectNewPositionBlade( 0f, obBlade_bot, 0.9f );
						yield return new WaitForSeconds( 0.2f );
						setObjectNewPositionBlade( 0f, obBlade_bot, 0.7f );
						yield return new WaitForSeconds( 0.2f );
						setObjectNewPositionBlade( 0f, obBlade_bot, 0.5f );
						break;  
	
					case 22: 
						// Wave dist cycles 3, 3.5, 4, 3.5 across ten placements.
						setObjectNewPositionWave( 0f, obWave, 3f );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPositionWave( 0f, obWave, 3.5f );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPositionWave( 0f, obWave, 4f );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPositionWave( 0f, obWave, 3.5f );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPositionWave( 0f, obWave, 3f );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPositionWave( 0f, obWave, 3.5f );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPositionWave( 0f, obWave, 4f );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPositionWave( 0f, obWave, 3.5f );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPositionWave( 0f, obWave, 3f );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPositionWave( 0f, obWave, 3.5f );
						yield return new WaitForSeconds( 0.5f );
						break;
	
					case 23: 
						// Eight alternating top and bottom blades, all of length 0.55.
						setObjectNewPositionBlade( 0f, obBlade_top, 0.55f );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPositionBlade( 0f, obBlade_bot, 0.55f );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPositionBlade( 0f, obBlade_top, 0.55f );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPositionBlade( 0f, obBlade_bot, 0.55f );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPositionBlade( 0f, obBlade_top, 0.55f );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPositionBlade( 0f, obBlade_bot, 0.55f );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPositionBlade( 0f, obBlade_top, 0.55f );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPositionBlade( 0f, obBlade_bot, 0.55f );
						yield return new WaitForSeconds( 0.5f );
						break;
						
					case 24: 
						yield return new WaitForSeconds( 4f );
						// Cases 24 and 25 run the same sequence, so it is drawn with probability
						// 2/25 per draw before the repeat check. It adds a top blade and a coin at
						// -2 to the four-cannon fan of level 3 case 21.
						setObjectNewPositionCannon( -3.1f, obCannon, 10, 1.5f, 0.6f );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPositionCannon( -3.1f, obCannon, 45, 1f, 0.9f );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPositionBlade( 0f, obBlade_top, 0.7f );
						setCoinCreate( -2f );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPositionCannon( -3.1f, obCannon, -45, 1f, 0.9f );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPositionCannon( -3.1f, obCannon, -10, 1.5f, 0.6f );
						yield return new WaitForSeconds( 4f );
						break;

					case 25: 
						yield return new WaitForSeconds( 4f );
						setObjectNewPositionCannon( -3.1f, obCannon, 10, 1.5f, 0.6f );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPositionCannon( -3.1f, obCannon, 45, 1f, 0.9f );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPositionBlade( 0f, obBlade_top, 0.7f );
						setCoinCreate( -2f );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPositionCannon( -3.1f, obCannon, -45, 1f, 0.9f );
						yield return new WaitForSeconds( 0.5f );
						setObjectNewPositionCannon( -3.1f, obCannon, -10, 1.5f, 0.6f );
						yield return new WaitForSeconds( 4f );
						break;
				}
				
				// Bonus coin after selected level-4 runs: patternCount 1, 3, 5, 8, 13, 21, 34, 55
				// and every value above 100. Example: the second run has patternCount 1 and earns
				// a coin, while the third has 2 and does not. The two 0.5-second waits around
				// setCoinCreate add a second to that run.
				if( patternCount == 1 || patternCount == 3 || patternCount == 5 || 
					patternCount == 8 || patternCount == 13 || patternCount == 21 ||
					patternCount == 34 || patternCount == 55 || patternCount > 100 )
				{
					yield return new WaitForSeconds(0.5f);
					
					setCoinCreate();
					
					yield return new WaitForSeconds(0.5f);
				}
				
				// Level 4 keeps rescheduling itself for as long as bShow stays false; nLevel is
				// never changed here.
				if( unlimit_res_main.bShow == false )
				{
					StartCoroutine( makePattern() );
				}
				break;
		}
	}

}
