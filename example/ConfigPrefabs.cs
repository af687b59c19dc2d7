// The settings popup (btn_config loads it) and the sign-in spinner's backdrop (DRARIRAUtil loads it), built in
// code with the objects and fields their scripts use. The popup's parts sit under its sliding "back": the two
// check buttons, whose "off" marks are also the gauges' volFlag; the gauges "vol_gauge_music" and
// "vol_gauge_effect" (found by name: a tk2dClippedSprite with a BoxCollider to drag on, and a knob); help,
// Facebook page, sign-out and exit buttons.
using UnityEngine;

public static partial class Scenes
{
	static void RegisterConfigPrefabs()
	{
		Engine.Prefab("_prefabs/_ui/UI_popup_config", () =>
		{
			config_main c = Popup<config_main>("UI_popup_config", out GameObject back);
			c.btn_exit = Button<config_btn_exit>(back, "config_btn_exit", 3.5f, 2).gameObject;

			config_btn_check_sound sound = Button<config_btn_check_sound>(back, "config_btn_check_sound", -2.5f, 0.8f);
			sound.off = Sprite(sound.gameObject, "off", 0, 0);
			config_vol_music music = Gauge<config_vol_music>(back, "vol_gauge_music", 0.8f);
			music.volFlag = sound.off;
			music.volController = Sprite(back, "vol_controller_music", 2.22f, 0.8f);

			config_btn_check_eff eff = Button<config_btn_check_eff>(back, "config_btn_check_eff", -2.5f, 0);
			eff.off = Sprite(eff.gameObject, "off", 0, 0);
			config_vol_effect effect = Gauge<config_vol_effect>(back, "vol_gauge_effect", 0);
			effect.volFlag = eff.off;
			effect.volController = Sprite(back, "vol_controller_effect", 2.22f, 0);

			Button<config_btn_help>(back, "config_btn_help", -2, -1.4f);
			Button<config_btn_fb>(back, "config_btn_fb", 0, -1.4f);
			config_btn_login login = Button<config_btn_login>(back, "config_btn_login", 2, -1.4f);
			login.off = Sprite(login.gameObject, "off", 0, 0);
			return c.gameObject;
		});

		Engine.Prefab("ost_res/IndicatorBG", () => Sprite(null, "IndicatorBG", 0, 0));
	}

	/// <summary>A volume gauge: the clipped bar with a collider to drag on, and its script T.</summary>
	static T Gauge<T>(GameObject back, string name, float y) where T : Component
	{
		GameObject g = Obj(back, name, 0.4f, y);
		g.AddComponent<tk2dClippedSprite>();
		g.AddComponent<BoxCollider>();
		return g.AddComponent<T>();
	}
}
