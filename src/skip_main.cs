/*
 * Shows the skip-stage popup as soon as it exists: Start places it above the camera and starts the
 * opening, and Update grows a shared static counter to fade the backdrop to 0.6 alpha and move the
 * panel onto the camera. Closing moves it off, clears the fade and destroys the object. State,
 * counter and bShow are static, so they carry over between instances.
 */
using UnityEngine;

//. skip-stage popup (_prefabs/_ui/UI_skip_stage, UI_skip_stage_game): push_index is the stage to skip to
public class skip_main : MonoBehaviour
{
	public static bool	bShow = false;
	public GameObject	fade;
	public GameObject	back;

	public static int	push_index = 0;
	public static float	counter;
	public static skip_State	state;
	float pos_base;

	public static void setShowFlip() {
		if( bShow) {
			state = skip_State._out;
		} else {
			state = skip_State._in;
		}
	}

	void Start () {
		xMaster.setPosX(gameObject, Camera.main.gameObject.transform.position.x);
		xMaster.setPosY(gameObject, Camera.main.gameObject.transform.position.y + 10.0f);
		xMaster.SetAlphaDirect(fade.gameObject, 0.0f);
		xMaster.Move(fade.gameObject, 0.0f, -10.0f, 0.0f);

		pos_base = Camera.main.transform.position.y;

		// Clearing bShow first makes setShowFlip choose _in even if an earlier popup left it true,
		// and zeroing the counter starts the fade from the beginning.
		counter = 0.0f;
		bShow = false;
		setShowFlip();	//. opens itself
	}

	void Update () {
		switch(state) {
		case skip_State._wait:
			break;
		case skip_State._in:
			Prime31.AdMobAndroid.hideBanner(false);
			counter += 2.0f * (Time.deltaTime + Time.smoothDeltaTime);
			if( counter < 1.0f) {
				xMaster.SetAlphaDirect(fade.gameObject, 0.6f * xMath.RangePerDef(1,counter));
			} else if( counter < (1.0f + 1.0f)) {
				xMaster.setPosYw(back.gameObject, Camera.main.transform.position.y + 10.0f - 10.0f * xMath.RangePerDef(1,counter-1.0f));
			} else {
				// Snapping to the camera's y puts the panel exactly in place however the last step
				// landed.
				xMaster.setPosYw(back.gameObject, Camera.main.transform.position.y);
				state = skip_State._wait;
				bShow = true;
				counter = 0.0f;
			}
			break;
		case skip_State._out:
			counter += 1.0f * (Time.deltaTime + Time.smoothDeltaTime);
			if( counter < 1.0f) {
				xMaster.setPosYw(back.gameObject, Camera.main.transform.position.y + 10.0f + 10.0f * xMath.RangePerDef(1,counter-1.0f));
			} else if( counter < (1.0f + 1.0f)) {
				xMaster.SetAlphaDirect(fade.gameObject, 0.6f - 0.6f * xMath.RangePerDef(1,counter-1.0f));
			} else {
				state = skip_State._wait;
				bShow = false;
				counter = 0.0f;
				// Statics stay at _wait with counter 0, so a later instance starts from a known
				// state.
				Destroy(gameObject);
			}
			break;
		}
	}
}
