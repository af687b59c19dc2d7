using UnityEngine;

//. the classic/endless switch on the menu's mode panel (mode_select_main turns it)
public class sel_mode_btn : xUIButton
{
	void onClick()
	{
		mode_select_main.setModeFlip();
		
		xMusic.me.PlaySound(mode_main.me.s_button);
	}
}
