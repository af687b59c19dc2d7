/*
 * Animates the mode-select panel between a classic layout and an unlimited layout, and updates the
 * static bClassic and xStage.bUnlimitMode flags. setShow, setHide and setModeFlip only choose a
 * direction by setting the static state. Update then plays that transition each frame. When it
 * ends, Update snaps every object to its final pose, writes the flags and returns to _wait.
 * Because state and counter are static, all instances share one animation.
 */
using UnityEngine;

public class mode_select_main : MonoBehaviour {

	/// <summary>
	/// Levers turned about Z during transitions: sel_lever settles at 32 or -32 degrees, while the
	/// other three spin a full turn and settle at 0.
	/// </summary>
	public  GameObject sel_lever;
	public  GameObject sel_lever1;
	public  GameObject sel_lever2;
	public  GameObject sel_lever3;
	
	/// <summary>
	/// In the classic pose set_stage sits at y -2, its arrows at x -5 and 5, and the set_unlimit
	/// widgets are pushed out. The unlimited pose drops set_stage to -5, moves the arrows to -8 and
	/// 8, and brings the widgets in.
	/// </summary>
	public  GameObject sel_mode_btn;
	public  GameObject set_stage;
	public  GameObject set_stage_prev;
	public  GameObject set_stage_next;
	public  GameObject set_unlimit_rank;
	public  GameObject set_unlimit_start;
	public  GameObject set_unlimit_score;
		
	public static bool	bClassic = true;
	/// <summary>
	/// Transition progress: 0 at the start, and a value of 1 or more ends the transition. Update
	/// adds 2 per second, so a transition lasts about half a second.
	/// </summary>
	public static float counter;

	public static mode_select_State	state;

	private float pos_base;
		
	/// <summary>
	/// Reads xStage.bUnlimitMode, which Update changes only when a transition finishes, so two
	/// flips before then pick the same direction. counter is not cleared here; it is 0 after a
	/// finished transition.
	/// </summary>
	public static void setModeFlip(){
		if( xStage.bUnlimitMode ){
			state = mode_select_State._cls;
		}
		else{
			state = mode_select_State._adv;
		}
	}
	/// <summary>
	/// Starts the move to the unlimited pose and sets the flag at once, before the animation has
	/// played.
	/// </summary>
	public static	void	setShow(){
		counter = 0f;
		xStage.bUnlimitMode = true;
		state = mode_select_State._adv;
	}
	public static	void	setHide(){
		counter = 0f;
		xStage.bUnlimitMode = false;
		state = mode_select_State._cls;
	}
	// Use this for initialization
	void Start () {
		counter = 0;
	}
	
	// Update is called once per frame
	void Update () {
		switch( state ) {
		case mode_select_State._wait:
			break;
		case mode_select_State._cls:
			// Classic transition: each tween starts from the unlimited pose, and its offset is
			// sized so that a factor of 1 lands on the snapped value, e.g. set_stage -5 + 3 = -2.
			counter += 2.0f * Time.deltaTime;
			// The mode button turns linearly with counter from 180 to 360 degrees about X; the
			// snap to 0 gives the same orientation.
			if( counter < 1.0f ){
				// mode reset
				sel_mode_btn.gameObject.transform.localEulerAngles = new Vector3( 180.0f +180.0f * (counter), 0,0);
				
				// lever rot
				xMaster.SetAngle( sel_lever.gameObject, 0,0,-32+67* xMath.RangePerDef(1,counter) );
				xMaster.SetAngle( sel_lever1.gameObject, 0,0, 360* xMath.RangePerDef(1,counter) );
				xMaster.SetAngle( sel_lever2.gameObject, 0,0,-360* xMath.RangePerDef(1,counter) );
				xMaster.SetAngle( sel_lever3.gameObject, 0,0, 360* xMath.RangePerDef(1,counter) );
				
				xMaster.setPosY ( set_stage.gameObject,  -5f+ 3f* xMath.RangePerDef(1,counter) ); 
				xMaster.setPosX ( set_stage_prev.gameObject,   -8f+ 3f* xMath.RangePerDef(1,counter) ); 
				xMaster.setPosX ( set_stage_next.gameObject,  8f- 3f* xMath.RangePerDef(1,counter) ); 
				
				xMaster.setPosX ( set_unlimit_rank.gameObject,  -4.55f- 3f* xMath.RangePerDef(1,counter) ); 
				xMaster.setPosX ( set_unlimit_start.gameObject,   4.45f+ 3f* xMath.RangePerDef(1,counter) ); 
				xMaster.setPosY ( set_unlimit_score.gameObject,  0f- 3f* xMath.RangePerDef(1,counter) ); 
				
			}
			else{
				// counter can pass 1 by up to one frame's step, so the final pose is written
				// exactly here. The flags and _wait are set only in this branch.
				xMaster.SetAngle( sel_mode_btn.gameObject, 0, 0, 0 );
			
				xMaster.SetAngle( sel_lever.gameObject, 0, 0,  32 );
				xMaster.SetAngle( sel_lever1.gameObject, 0, 0,  0 );
				xMaster.SetAngle( sel_lever2.gameObject, 0, 0,  0 );
				xMaster.SetAngle( sel_lever3.gameObject, 0, 0,  0 );
				
				xMaster.setPosY ( set_stage.gameObject,  -2f ); 
				xMaster.setPosX ( set_stage_prev.gameObject,   -5f ); 
				xMaster.setPosX ( set_stage_next.gameObject,  5 ); 
				xMaster.setPosX ( set_unlimit_rank.gameObject,  -7.55f ); 
				xMaster.setPosX ( set_unlimit_start.gameObject,   7.45f ); 
				xMaster.setPosY ( set_unlimit_score.gameObject,  -3 ); 
								
				counter = 0;
				bClassic = true;
				xStage.bUnlimitMode = false;
				state = mode_select_State._wait;
			}
			break;
		case mode_select_State._adv:
			// Reverse of _cls: the button turns from 0 to 180 degrees, and, e.g., set_stage
			// follows -2 - 3 * factor, giving -5 at a factor of 1.
			counter += 2.0f * Time.deltaTime;
			if( counter < 1.0f ){
				// mode reset
				sel_mode_btn.gameObject.transform.localEulerAngles = new Vector3( 180.0f*(counter), 0,0);
				
				// lever rot
				xMaster.SetAngle( sel_lever.gameObject, 0,0, 32-67* xMath.RangePerDef(1,counter) );
				xMaster.SetAngle( sel_lever1.gameObject, 0,0,-360* xMath.RangePerDef(1,counter) );
				xMaster.SetAngle( sel_lever2.gameObject, 0,0, 360* xMath.RangePerDef(1,counter) );
				xMaster.SetAngle( sel_lever3.gameObject, 0,0,-360* xMath.RangePerDef(1,counter) );
				
				xMaster.setPosY ( set_stage.gameObject,  -2f- 3f* xMath.RangePerDef(1,counter) ); 
				xMaster.setPosX ( set_stage_prev.gameObject,   -5f- 3f* xMath.RangePerDef(1,counter) ); 
				xMaster.setPosX ( set_stage_next.gameObject,  5f+ 3f* xMath.RangePerDef(1,counter) ); 
				
				xMaster.setPosX ( set_unlimit_rank.gameObject,  -7.55f+ 3f* xMath.RangePerDef(1,counter) ); 
				xMaster.setPosX ( set_unlimit_start.gameObject,   7.45f- 3f* xMath.RangePerDef(1,counter) ); 
				xMaster.setPosY ( set_unlimit_score.gameObject,  -3f+ 3f* xMath.RangePerDef(1,counter) ); 
				
			}
			else{
				xMaster.SetAngle( sel_mode_btn.gameObject, 180, 0, 0 );
			
				xMaster.SetAngle( sel_lever.gameObject, 0, 0, -32 );
				xMaster.SetAngle( sel_lever1.gameObject, 0, 0,  0 );
				xMaster.SetAngle( sel_lever2.gameObject, 0, 0,  0 );
				xMaster.SetAngle( sel_lever3.gameObject, 0, 0,  0 );
				
				xMaster.setPosY ( set_stage.gameObject,   -5f ); 
				xMaster.setPosX ( set_stage_prev.gameObject,   -8f); 
				xMaster.setPosX ( set_stage_next.gameObject,8 );
				
				xMaster.setPosX ( set_unlimit_rank.gameObject,  -4.55f ); 
				xMaster.setPosX ( set_unlimit_start.gameObject,  4.45f ); 
				xMaster.setPosY ( set_unlimit_score.gameObject,  0 ); 
				
				counter = 0;
				bClassic = false;
				xStage.bUnlimitMode = true;
				state = mode_select_State._wait;
			}
			break;
		}
	}
}
