/*
 * Runs the settings panel and holds the settings that its buttons and gauges share, as static
 * fields backed by PlayerPrefs. setShowFlip chooses the slide-in or slide-out state. Update then
 * animates: sliding in fades the backdrop to 0.6 alpha and drops the panel from 10 units above the
 * camera, and sliding out lifts it, fades the backdrop and destroys the panel. Start places the
 * panel, loads both gauges from the saved volumes and calls Login on a Java class. Buttons reset
 * counter before they change state.
 */
using UnityEngine;

public class config_main : MonoBehaviour {

	AndroidJavaClass m_kEvvoniaUnity = new AndroidJavaClass("com.dramerio.unity.EvvoniaUnity");

	public GameObject fade;
	public GameObject back;

	public GameObject btn_exit;

	public GameObject btn_coin1;
	public GameObject btn_coin2;
	public GameObject btn_coin3;


	public static float counter;
	
	public static config_State state;
	float pos_base;

	#region 옵션정보
	public static bool bShow;
	public static bool bSound = true;
	public static bool bEffect = true;
	public static bool bLogin = true;
	
	public static void setSound(bool bFlag){
		bSound = bFlag;
		// Flags are stored as 1 or 0.
		PlayerPrefs.SetInt("bSound",bFlag?1:0);
		
		// Changing the sound flag starts or stops the main background music at once.
		if(bFlag) xBGM.setPlay(mode_type.mode_main);
		else 	  xBGM.setStop(mode_type.mode_main);
	}
	
	public static void setEffect(bool bFlag){
		bEffect = bFlag;
		PlayerPrefs.SetInt("bEffect",bFlag?1:0);
	}

	public static void setLogin(bool bFlag){
		bLogin = bFlag;
		PlayerPrefs.SetInt("bLogin",bFlag?1:0);
	}

	public static bool isSoundOn(){
		// Each getter reads PlayerPrefs again and refreshes the static copy; the default of 1
		// means on when nothing has been saved.
		bSound = PlayerPrefs.GetInt("bSound",1) == 1 ? true : false;
		return bSound;
	}

	public static bool isEffectOn(){
		bEffect = PlayerPrefs.GetInt("bEffect",1) == 1 ? true : false;
		return bEffect;
	}

	public static bool isLogin(){
		bLogin = PlayerPrefs.GetInt("bLogin",1) == 1 ? true : false;
		return bLogin;
	}

	public static void setVolumeEffect(float _vol){
		PlayerPrefs.SetFloat("volEffect",_vol);
	}

	public static float getVolumeEffect(){
		// The default is full volume.
		return PlayerPrefs.GetFloat("volEffect",1f);
	}

	public static void setVolumeMusic(float _vol){
		PlayerPrefs.SetFloat("volMusic",_vol);
	}

	public static float getVolumeMusic(){
		return PlayerPrefs.GetFloat("volMusic",1f);
	}
	#endregion

	public static void setShowFlip() {
		Prime31.AdMobAndroid.hideBanner(false);
		// bShow is true while the panel is open, so a flip slides it out; otherwise it slides in.
		if(bShow){
			state = config_State._out;

		}else{
			state = config_State._in;

		}
	}

	// Use this for initialization
	void Start () {
		xMaster.setPosX(gameObject,Camera.main.gameObject.transform.position.x);
		xMaster.setPosY(gameObject,Camera.main.gameObject.transform.position.y + 10);

		xMaster.SetAlphaDirect(fade.gameObject,0);
		xMaster.Move(fade.gameObject,0,-10,0);

		pos_base = Camera.main.transform.position.y;

		GameObject.Find("vol_gauge_music").GetComponent<config_vol_music>().ChangeVol(getVolumeMusic());
		GameObject.Find("vol_gauge_effect").GetComponent<config_vol_effect>().ChangeVol(getVolumeEffect());
		m_kEvvoniaUnity.CallStatic("Login");
	}
	
	// Update is called once per frame
	void Update () {
		switch(state){
		case config_State._wait: break;
		case config_State._in:
			// Sliding in runs from 0 to 2, fading for the first half and sliding for the second.
			// At 60 fps each frame adds about 0.067, so it takes about half a second.
			counter+=2*(Time.deltaTime + Time.smoothDeltaTime);
			if(counter<1){
				xMaster.SetAlphaDirect(fade.gameObject,0.6f*xMath.RangePerDef(1, counter));
			}else if(counter<2){
				xMaster.setPosYw(back.gameObject,Camera.main.transform.position.y + 10 - 10*xMath.RangePerDef(1, counter-1));
			}else{
				xMaster.setPosYw(back.gameObject,Camera.main.transform.position.y);
				state = config_State._wait;
				bShow = true;
				counter = 0;
			}
			break;
		case config_State._out:
			// Sliding out adds half as much per frame, so it takes about one second at 60 fps: the
			// slide comes first, then the fade.
			counter+=Time.deltaTime + Time.smoothDeltaTime;
			if(counter<1){
				xMaster.setPosYw(back.gameObject,Camera.main.transform.position.y + 10 + 10*xMath.RangePerDef(1, counter-1));
			}else if(counter<2){
				xMaster.SetAlphaDirect(fade.gameObject,0.6f-0.6f*xMath.RangePerDef(1, counter-1));
			}else{
				state = config_State._wait;
				bShow = false;
				counter = 0;
				// The panel destroys itself, but the static fields keep their values for the next
				// instance.
				Destroy(gameObject);
			}
			break;
		}
	}
}
