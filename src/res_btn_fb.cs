/*
 * Result-screen button that destroys its own object on Awake; its click handler hides the banner
 * and plays the button sound.
 */
using UnityEngine;

using Prime31;

public class res_btn_fb : xUIButton {
	
	private bool mIsFBInit;
	private bool mIsUploading;
	
	void Awake()
	{
		Destroy(gameObject);
		return;
			
	}
	
	void onClick()
	{
		AdMobAndroid.hideBanner( true );
							xMusic.me.PlaySound(mode_main.me.s_button);
		
	}
}
