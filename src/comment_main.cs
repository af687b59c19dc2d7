/*
 * Runs a popup that first fades in a dimming layer, then slides its panel down from ten units
 * above the camera, and later reverses both steps and destroys itself. create loads the prefab,
 * Start places it and calls setShowFlip, and Update then advances the static state and counter
 * once per frame. Because state, counter and bShow are static, the button scripts can steer
 * whichever instance is alive.
 */
using UnityEngine;

public class comment_main : MonoBehaviour {


	public static bool bShow = false;
	public GameObject fade;
	public GameObject back;

	public static float counter;
	public static comment_State state;
	float pos_base;
	public static bool bSkipOK;
	public static int push_index =0;
	
	public static void create()
	{
		Instantiate(Resources.Load("_prefabs/_ui/UI_popup_comment"));
	}
	
	/// <summary>
	/// bShow only becomes true once the slide-in has finished, so a flip that arrives mid-animation
	/// keeps _in instead of starting the close.
	/// </summary>
	public static void setShowFlip() {
		if(bShow)
		{
			state = comment_State._out;
		}
		else
		{
			state = comment_State._in;
		}
	}
	
	
	// Use this for initialization
	void Start () {		
		xMaster.setPosX(this.gameObject, Camera.main.gameObject.transform.position.x);
		xMaster.setPosY(this.gameObject, (Camera.main.gameObject.transform.position.y + 10.0f));
		xMaster.SetAlphaDirect(fade.gameObject, 0.0f);
		// The (0, -10, 0) offset is the opposite of the ten units the root was just raised by.
		xMaster.Move(fade.gameObject, 0.0f, -10.0f, 0.0f);
		
		pos_base = Camera.main.transform.position.y;
		setShowFlip();
	}
	
	// Update is called once per frame
	void Update () {
		switch(state)
		{
		case comment_State._wait:
			break;
		case comment_State._in:
			Prime31.AdMobAndroid.hideBanner(false);
			// At a steady 60 fps each frame adds about (0.0167 + 0.0167) × 2 ≈ 0.067, so each half
			// of the slide-in takes roughly 15 frames. The close path below adds without the ×2,
			// so it takes twice as long.
			counter += (Time.deltaTime + Time.smoothDeltaTime) * 2.0f;
			if(counter < 1.0f)
			{
				xMaster.SetAlphaDirect(fade.gameObject, 0.6f * xMath.RangePerDef(1,counter));
			}
			else if(counter < 2.0f)
			{		
				xMaster.setPosYw(back.gameObject, Camera.main.transform.position.y + 10.0f - 10.0f * xMath.RangePerDef(1,counter-1));
			}
			else
			{
				xMaster.setPosYw(back.gameObject, Camera.main.transform.position.y);
				state = comment_State._wait;
				bShow = true;
				counter = 0.0f;
				
				bSkipOK = false;
			}
			break;
		case comment_State._out:
			counter += Time.deltaTime + Time.smoothDeltaTime;
			if(counter < 1.0f)
			{
				xMaster.setPosYw(back.gameObject, Camera.main.transform.position.y + 10.0f + 10.0f * xMath.RangePerDef(1,counter-1));
			}
			else if(counter < 2.0f)
			{
				xMaster.SetAlphaDirect(fade.gameObject, 0.6f  - 0.6f* xMath.RangePerDef(1,counter-1));
			}
			else
			{
				state = comment_State._wait;
				bShow = false;
				counter = 0.0f;
				Destroy(this.gameObject);
			}
			break;
		}
	}
}
