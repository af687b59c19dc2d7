/*
 * Shows the off mark only when logged out. A click while logged in signs out, wipes saved
 * preferences and stores a logged-out flag. Every click then stops the music and loads the Title
 * scene.
 */
using UnityEngine;

public class config_btn_login : xUIButton {
	public GameObject off;
	
	// Use this for initialization
	void Start () {
		if(!config_main.isLogin()){
			off.transform.Translate(0, 1000, 0);
		}
	}

	void onClick(){
		config_main.bShow = false;
		if(config_main.isLogin()){
			DRARIRAGoogle.Instance.SignOut();

			// DeleteAll also wipes the sound, effect and volume settings, and the next line writes
			// bLogin back as 0.
			PlayerPrefs.DeleteAll();
			config_main.setLogin(false);
		}
		xBGM.setStop(mode_type.mode_main);
		xMusic.me.PlaySound(mode_main.me.s_button);
		Application.LoadLevel("Title");
	}
}
