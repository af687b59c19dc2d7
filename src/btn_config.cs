/*
 * Opens the settings popup: it spawns the config prefab, resets config_main's shared counter, sets
 * its entering state and plays the button sound.
 */
using UnityEngine;

public class btn_config : xUIButton
{
	public static btn_config me = null;
	
    void Start ()
    {
		me = this;
    }
    
    void onClick()
    {
		Instantiate(Resources.Load("_prefabs/_ui/UI_popup_config"));
		config_main.counter = 0;
		config_main.state = config_State._in;
		
		xMusic.me.PlaySound(mode_main.me.s_button);
	}
}
