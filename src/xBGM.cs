/*
 * Starts and stops the scene's music by finding its named object on each call, doing nothing if
 * the object or its AudioSource is absent. Playing follows the sound setting and music volume,
 * while stopping ignores the setting.
 */
using UnityEngine;

//. background music of the scene: the AudioSource on "bgmMain" (menu) or "bgmGame" (stage)
public class xBGM
{
	public static void setPlay(mode_type t) {
		if( config_main.isSoundOn() == false)
			return;

		AudioSource bgm = getBGM(t);
		if( bgm == null)
			return;

		bgm.volume = config_main.getVolumeMusic();
		// Skipping Play while a track is already playing keeps it from restarting, yet the new
		// volume still applies.
		if( bgm.isPlaying == false)
			bgm.Play();
	}

	public static void setStop(mode_type t) {
		AudioSource bgm = getBGM(t);
		if( bgm == null)
			return;

		bgm.Stop();
	}

	static AudioSource getBGM(mode_type t) {
		GameObject obj = null;
		switch(t) {
		case mode_type.mode_main:
			obj = GameObject.Find("bgmMain");
			break;
		case mode_type.mode_game:
			obj = GameObject.Find("bgmGame");
			break;
		}
		if( obj == null)
			return null;
		return obj.GetComponent<AudioSource>();
	}
}
