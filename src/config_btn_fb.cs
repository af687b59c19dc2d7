using UnityEngine;

public class config_btn_fb : xUIButton {

	/// <summary>
	/// Opens the studio's social page outside the game and plays the click.
	/// </summary>
	void onClick(){
		string url = "https://www.facebook.com/pages/SampleStudio/100000000000000";
		Application.OpenURL(url);
		xMusic.me.PlaySound(mode_main.me.s_button);
	}
}
