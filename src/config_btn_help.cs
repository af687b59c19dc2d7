using UnityEngine;

public class config_btn_help : xUIButton {

	/// <summary>
	/// Opens the help web page outside the game and plays the click.
	/// </summary>
	void onClick(){
		string url = "http://help.sample.example/game/";
		Application.OpenURL(url);
		xMusic.me.PlaySound(mode_main.me.s_button);
	}
}
