/*
 * Toggles music and keeps the check mark and the music gauge in step. setSound also starts or
 * stops the main background music. The off mark moves 1000 units up when hidden and back when
 * shown.
 */
using UnityEngine;

public class config_btn_check_sound : xUIButton {
	public GameObject off;

	// Use this for initialization
	void Start () {
		if(config_main.isSoundOn()){
			off.transform.Translate(0, 1000, 0);
		}
	}

	void onClick(){
		config_main.setSound(!config_main.isSoundOn());
		if(config_main.isSoundOn()){
			off.transform.Translate(0, 1000, 0);
			GameObject.Find("vol_gauge_music").GetComponent<config_vol_music>().ChangeVol(1);
		}else{
			off.transform.Translate(0, -1000, 0);
			GameObject.Find("vol_gauge_music").GetComponent<config_vol_music>().ChangeVol(0);
		}
		// The click plays in both branches.
		xMusic.me.PlaySound(mode_main.me.s_button);
	}
}
