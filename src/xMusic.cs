/*
 * Plays sound effects and sets music volume through one persistent instance. The first xMusic to
 * wake registers itself as me, loads effect settings from config_main and survives scene loads;
 * later copies destroy themselves. The static play methods route through me and do nothing before
 * it exists. PlaySound also stays silent when effects are off or the clip is missing.
 */
using UnityEngine;

public class xMusic : MonoBehaviour
{
	public static float vol_effect = 1.0f;
	public static float vol_music = 1.0f;
	
	public static xMusic _me;
	public static xMusic me
	{
		get { return _me; }
		set { _me = value; }
	}

	#region effect 
	public AudioClip s_b_fan;
	public AudioClip s_b_ring_stone;
	public AudioClip s_b_ring_stone_stop;
	public AudioClip s_b_cannon;
	public AudioClip s_b_spear_ball;
	public AudioClip s_b_lever;
	public AudioClip s_b_stone;
	public AudioClip s_b_wave;
	public AudioClip s_b_blade;
	public AudioClip s_b_rotate_wall;
	public AudioClip s_b_wheel;
	public AudioClip s_b_cite;
	#endregion

	void Awake ()
	{
		if(xMusic.me == null){
			xMusic.me = this;
			config_main.bEffect = config_main.isEffectOn();
			xMusic.vol_effect = config_main.getVolumeEffect();
		}
		else {
			Destroy(gameObject);
		}
		DontDestroyOnLoad(gameObject);
	}

	// Use this for initialization
	void Start () {
	}

	public static void PlayEffectSensitive(GameObject t, AudioClip ac)
	{
		if(xMusic.me == null)
			return;

		// The sound is audible only within 10.5 units of the camera along x and fades linearly
		// with distance: 5.25 units away plays at half the effect volume.
		if(-10.5f < Camera.main.transform.position.x - t.transform.position.x){
		if(Camera.main.transform.position.x - t.transform.position.x < 10.5f){
			float pos    = Mathf.Abs(Camera.main.transform.position.x - t.transform.position.x);
			float power  = (10.5f - pos) / 10.5f;

			xMusic.me.PlaySound(ac, power);
		}}
	}

	public static void PlayEffect(AudioClip ac)
	{
		if(xMusic.me == null)
			return;

		xMusic.me.PlaySound(ac);
	}

	public void PlaySound (AudioClip clip)
	{
		// -1 marks no explicit volume, so the effect volume is used unscaled.
		PlaySound(clip, -1);
	}

	public void PlaySound (AudioClip clip, float vol)
	{
		if(config_main.bEffect == false)
			return;

		// audio is this object's own AudioSource; without one, nothing plays.
		if(audio == null)
			return;
		if(clip == null)
			return;

		audio.PlayOneShot(clip, vol < 0 ? xMusic.vol_effect : xMusic.vol_effect * vol);
	}
	
	public static void setVol_effect(float _vol)
	{
		xMusic.vol_effect = _vol;
		config_main.setVolumeEffect(_vol);
	}
	
	public static void setVol_music(float _vol)
	{
		xMusic.vol_music = _vol;
		// Only the background source for the Title, Main or Stage scene is adjusted, found by
		// object name, so that object must exist in the loaded scene. The volume is saved in
		// either case.
		string lvl_name = Application.loadedLevelName;
		if(lvl_name.CompareTo("Title") == 0)
		{
			GameObject.Find("bgmTitle").GetComponent<AudioSource>().volume = _vol;
		}
		else if(lvl_name.CompareTo("Main") == 0)
		{
			GameObject.Find("bgmMain").GetComponent<AudioSource>().volume = _vol;
		}
		else if(lvl_name.CompareTo("Stage") == 0)
		{
			GameObject.Find("bgmGame").GetComponent<AudioSource>().volume = _vol;
		}

		config_main.setVolumeMusic(_vol);
	}
}
