/*
 * Runs a popup on a static state machine. Start places the root ten units above the camera and
 * calls setShowFlip. Update then fades the dimming layer up to 0.6 alpha and slides the panel down
 * to camera level. A later flip slides the panel away, clears the fade and destroys the object.
 * The static fields let button scripts reach whichever instance is current.
 */
using UnityEngine;

public class fb_appRequest_main : MonoBehaviour {
	
	
	public static bool bShow = false;
	public GameObject fade;
	public GameObject back;
	
	public static float counter;
	public static fb_appRequest_State state;
	float pos_base;
	public static bool bSkipOK;
	public static int push_index =0;
	
	public static void create()
	{
		Instantiate(Resources.Load("_prefabs/_ui/UI_popup_fb_appRequest"));
	}
	
	/// <summary>
	/// Calls hideBanner(false) on every flip. The buttons call hideBanner(true) right after
	/// flipping, so on a click the later call decides.
	/// </summary>
	public static void setShowFlip() {
		Prime31.AdMobAndroid.hideBanner(false);
		
		if(bShow)
		{
			state = fb_appRequest_State._out;
		}
		else
		{
			state = fb_appRequest_State._in;
		}
	}
	
	void Awake() {
		DestroyObject(this.gameObject);
	}
	
	
	// Use this for initialization
	void Start () {		
		xMaster.setPosX(this.gameObject, Camera.main.gameObject.transform.position.x);
		xMaster.setPosY(this.gameObject, (Camera.main.gameObject.transform.position.y + 10.0f));
		xMaster.SetAlphaDirect(fade.gameObject, 0.0f);
		xMaster.Move(fade.gameObject, 0.0f, -10.0f, 0.0f);
		
		pos_base = Camera.main.transform.position.y;
		setShowFlip();
	}
	
	// Update is called once per frame
	void Update () {
		switch(state)
		{
		case fb_appRequest_State._wait:
			break;
		case fb_appRequest_State._in:
			// This adds roughly 0.067 per frame at 60 fps, so the fade and the slide each take
			// about 15 frames.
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
				state = fb_appRequest_State._wait;
				bShow = true;
				counter = 0.0f;
				
				bSkipOK = false;
			}
			break;
		case fb_appRequest_State._out:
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
				state = fb_appRequest_State._wait;
				bShow = false;
				counter = 0.0f;
				Destroy(this.gameObject);
			}
			break;
		}
	}
}
