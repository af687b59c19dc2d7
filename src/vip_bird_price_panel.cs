/*
 * Scales a price panel in response to a static mode request. Modes 0 and 2 grow it vertically,
 * showing p1 or p2; mode 1 shrinks it horizontally from whichever was last shown, or hides it at
 * once. Each animation advances by a fixed step per frame, snaps at the end, records mode_prev and
 * sets mode to -1, which no case handles.
 */
using UnityEngine;

public class vip_bird_price_panel : MonoBehaviour {

	public static float counter;
	
	public GameObject p1;
	public GameObject p2;
	
	private float size;
	public static int mode_prev = -1;
	public static int mode = -1;
	
	/// <summary>
	/// Compares against the last finished mode, not the running one, so repeating a request
	/// mid-animation restarts it from 0.
	/// </summary>
	public static	void	setMode(int _mode){
		if( mode_prev != _mode ){
			mode = _mode;
			counter = 0;
		}
	}
			
	void Start () {
		Destroy( gameObject );
	}
	
	void Update () {
		switch( mode ) {
		case 0:
			counter += xData.FRAME *8f;
			if( counter < 1 ){
				size = 1.15f * xMath.RangePerDef (1, counter);
				xMaster.SetScale ( gameObject, 1, size, 1 );
				xMaster.SetScale ( p1.gameObject, 1, 1, 1 );
				xMaster.SetScale ( p2.gameObject, 0, 0, 1 );
			}
			else{
				xMaster.SetScale ( gameObject, 1, 1, 1 );

				mode_prev = mode;
				mode = -1;
			}
			break;
		case 1:
			// Shrinking is animated only from a shown state (0 or 2); otherwise the panel is
			// hidden within a single frame.
			if( mode_prev == 0 || mode_prev == 2 ){
				counter += xData.FRAME *10f;
				if( counter < 1 ){
					size = xMath.RangePerDef (3, counter);
					xMaster.SetScale ( gameObject, size, 1, 1 );
					if( mode_prev == 0 ){
						xMaster.SetScale ( p1.gameObject, 1, 1, 1 );
						xMaster.SetScale ( p2.gameObject, 0, 0, 1 );
					}
					if( mode_prev == 2 ){
						xMaster.SetScale ( p1.gameObject, 0, 0, 1 );
						xMaster.SetScale ( p2.gameObject, 1, 1, 1 );
					}
				}
				else{
					xMaster.SetScale ( gameObject, 0, 0, 1 );
					
					mode_prev = mode;
					mode = -1;
				}
			}
			else{
				xMaster.SetScale ( gameObject, 0, 0, 1 );
				
				mode_prev = mode;
				mode = -1;
			}
			break;
		case 2:
			counter += xData.FRAME *8f;
			if( counter < 1 ){
				size = 1.15f * xMath.RangePerDef (1, counter);
				xMaster.SetScale ( gameObject, 1, size, 1 );
				xMaster.SetScale ( p1.gameObject, 0, 0, 1 );
				xMaster.SetScale ( p2.gameObject, 1, 1, 1 );
			}
			else{
				xMaster.SetScale ( gameObject, 1, 1, 1 );

				mode_prev = mode;
				mode = -1;
			}
			break;
		}
	}
}
