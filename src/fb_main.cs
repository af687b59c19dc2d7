/*
 * Drives a popup that slides in and out over the camera through a static three-state machine, so
 * every instance shares the same state, counter and bShow. setShowFlip picks _out when bShow is
 * set and _in otherwise. Update then advances counter through two one-unit phases and returns to
 * _wait.
 */
using UnityEngine;
public enum fb_State {_wait, _in, _out}
public class fb_main : MonoBehaviour
{
	public static bool	bShow;
	public GameObject	fade;
	public GameObject	back;

	public static int	push_index = 0;
	public static float	counter;
	public static fb_State	state;
	private float		pos_base;
	
	public static bool	bSkipOK;

	public static void create () {
		Instantiate(Resources.Load("_prefabs/_ui/UI_popup_fb"));
	}
	
	public static void setShowFlip() {
		Prime31.AdMobAndroid.hideBanner(false);
		if( bShow) {
			state = fb_State._out;
		} else {
			state = fb_State._in;
		}
	}
	
	void Awake()	{
		DestroyObject(gameObject);
		return;
	}

	void Start ()	{
		xMaster.setPosX(gameObject, Camera.main.gameObject.transform.position.x);
		xMaster.setPosY(gameObject, Camera.main.gameObject.transform.position.y + 10.0f);
		xMaster.SetAlphaDirect(fade.gameObject, 0.0f);
		xMaster.Move(fade.gameObject, 0.0f, -10.0f, 0.0f);
		pos_base = Camera.main.transform.position.y;
		setShowFlip();	//. 초기에는 창을 억지로 연다..
	}

	void Update () {
		switch(state) {
		case fb_State._wait:
			break;
		case fb_State._in:
			// At a steady frame rate smoothDeltaTime is close to deltaTime, so the step is about
			// four frame times. At 60 fps counter gains about 0.067 per frame, and each one-unit
			// phase takes about 15 frames.
			counter += 2.0f * (Time.deltaTime + Time.smoothDeltaTime);
			if( counter < 1.0f) {
				xMaster.SetAlphaDirect(fade.gameObject, 0.6f * xMath.RangePerDef(1,counter));
			} else if( counter < (1.0f +1.0f)) {
				xMaster.setPosYw(back.gameObject, Camera.main.transform.position.y  + 10.0f - 10.0f *xMath.RangePerDef(1,counter-1.0f));
			} else {
				xMaster.setPosYw(back.gameObject, Camera.main.transform.position.y );
				state = fb_State._wait;
				bShow = true;
				counter = 0.0f;
				
				bSkipOK = false;
			}
			break;
		case fb_State._out:
			// Closing runs at half the opening speed, so each closing phase lasts about twice as
			// long.
			counter += 1.0f * (Time.deltaTime + Time.smoothDeltaTime);
			if( counter < 1.0f) {
				xMaster.setPosYw(back.gameObject, Camera.main.transform.position.y +10.0f + 10.0f *xMath.RangePerDef(1,counter-1.0f));
			} else if( counter < (1.0f + 1.0f)) {
				xMaster.SetAlphaDirect(fade.gameObject, 0.6f -0.6f * xMath.RangePerDef(1, counter-1.0f));
			} else {
				state = fb_State._wait;
				bShow = false;
				counter = 0.0f;
				Destroy(gameObject);
			}
			break;
		}
	}
}
