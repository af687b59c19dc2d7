using UnityEngine;

// Extra setup for the menu tests J15, J22, J25, J26 (on top of MenuHost).
public static class Menu2Host
{
	/// <summary>MenuHost.Open, with the statics it leaves (result, mode panel, perch) reset first.</summary>
	public static void Open2(string prefs, int played = -1)
	{
		res_main.isShowing = false;
		mode_select_main.bClassic = BirdMove.bHome = true;
		MenuHost.Open(prefs, played);
	}

	/// <summary>The Back key, then 1.2 s of frames (a popup slides out in about 1 s).</summary>
	public static void Back()
	{
		Engine.KeyDown(KeyCode.Escape);
		Engine.RunSeconds(1.2f);
	}

	/// <summary>"Stage" reduced to what a death shows in chapter 0: the dead popup (dead_main) and its backTrans shade.</summary>
	public static void DeathOnlyStage()
	{
		Engine.Prefab("_prefabs/_eff/backTrans", () => Scenes.Sprite(null, "backTrans", 0, 0).AddComponent<backTrans>().gameObject);
		Engine.RegisterScene("Stage", () =>
		{
			GameObject cam = Scenes.Obj(null, "Main Camera", 0, 0);
			cam.tag = "MainCamera";
			cam.AddComponent<Camera>();
			dead_main d = Scenes.Obj(null, "UI_die", 0, 10).AddComponent<dead_main>();
			d.btn_restart = Scenes.Sprite(d.gameObject, "in_ui_die_btn_restart", -1.5f, 0);
			d.btn_retry = Scenes.Sprite(d.gameObject, "in_ui_die_btn_retry", 1.5f, 0);
			d.btn_yes = Scenes.Sprite(d.gameObject, "yes", -1, -1);
			d.btn_no = Scenes.Sprite(d.gameObject, "no", 1, -1);
			d.title = Scenes.Sprite(d.gameObject, "title", 0, 1);
		});
	}
}
