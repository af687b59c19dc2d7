/*
 * Toggles sound effects and keeps the check mark and the effect volume gauge in step. The off mark
 * is hidden by moving it 1000 units up and shown by moving it back, so the moves must stay paired
 * with the flag.
 */
using UnityEngine;

public class config_btn_check_eff : xUIButton {
	public GameObject off;

	// Use this for initialization
	void Start () {
		if(config_main.isEffectOn()){
			off.transform.Translate(0, 1000, 0);
		}
	}

	void onClick(){
		config_main.setEffect(!config_main.isEffectOn());
		if(config_main.isEffectOn()){
			off.transform.Translate(0, 1000, 0);
			// Turning effects on sets the gauge to full, and turning them off sets it to 0.
			GameObject.Find("vol_gauge_effect").GetComponent<config_vol_effect>().ChangeVol(1);
			xMusic.me.PlaySound(mode_main.me.s_button);
		}else{
			off.transform.Translate(0, -1000, 0);
			GameObject.Find("vol_gauge_effect").GetComponent<config_vol_effect>().ChangeVol(0);
		}
	}
}
