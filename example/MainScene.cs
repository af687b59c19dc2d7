// Builder for the scene(s) "Main", the menu: the objects mode_main and the menu's buttons find by name or hold
// in fields (the prefabs they load are in MenuPrefabs.cs). Art is left out: sprites are blank placeholders.
// Layout (world units, camera at 0,0 with a 5.68 x 3.2 half view): chapter roots chap0..4 wait at y 100 until
// shown; the stage row is at y -1.25 with stage N at x -6.52 + 1.45 N (where ui_cur_stage puts its marker);
// the chapter arrows at x -5 / 5, y 0.75; the birds CPlayer0..2 at x -1.6 / 0 / 1.6, y 0.8.
using System;
using UnityEngine;

public static partial class Scenes
{
	static void RegisterMain()
	{
		Engine.RegisterScene("Main", BuildMain);
		RegisterMenuPrefabs();
		RegisterCharShopPrefabs();
		RegisterConfigPrefabs();
	}

	/// <summary>Builds the menu's scene objects (call inside a scene load or Engine.Build).</summary>
	public static void BuildMain()
	{
		GameObject cam = Obj(null, "Main Camera", 0, 0);
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(0, 0, -10);
		cam.AddComponent<Camera>();

		// kept across scenes once made (its Awake calls DontDestroyOnLoad), with every clip as the stage uses them
		if (xMusic.me == null) BuildMusicPlayer();

		mode_main main = Obj(null, "mode_main", 0, 0).AddComponent<mode_main>();
		main.s_button = new AudioClip(); main.s_item_coin = new AudioClip(); main.s_coin_buy = new AudioClip();
		main.s_chapter = new AudioClip(); main.s_bird1 = new AudioClip(); main.s_bird2 = new AudioClip(); main.s_bird3 = new AudioClip();
		Obj(null, "bgmMain", 0, 0).AddComponent<AudioSource>().clip = new AudioClip();

		for (int c = 0; c <= xStage.CHAPTER_MAX; c++)
		{
			Sprite(null, "chap" + c, 0, 100);
			leaf_Manager leaves = Obj(null, "leafManager" + c, 0, 0).AddComponent<leaf_Manager>();
			leaves.thisChapterType = c == 0 ? 1 : c;
			leaves.type_leaf1 = (GameObject)Resources.Load(LEAF_1);
			leaves.type_leaf2 = (GameObject)Resources.Load(LEAF_2);
			leaves.enabled = false;	// mode_main turns on the shown chapter's
		}

		// the mode panel: stage row and arrows (classic) or endless start/rank/best score
		mode_select_main sel = Obj(null, "mode_select_main", 0, 0.75f).AddComponent<mode_select_main>();
		sel.sel_lever = Sprite(sel.gameObject, "sel_lever", -0.3f, 2);
		sel.sel_lever1 = Sprite(sel.gameObject, "sel_lever1", -0.6f, 2);
		sel.sel_lever2 = Sprite(sel.gameObject, "sel_lever2", 0, 2);
		sel.sel_lever3 = Sprite(sel.gameObject, "sel_lever3", 0.6f, 2);
		sel.sel_mode_btn = Button<sel_mode_btn>(sel.gameObject, "sel_mode_btn", 0, 2).gameObject;
		sel.set_stage = Obj(sel.gameObject, "set_stage", 0, -2);
		sel.set_stage_prev = Obj(sel.gameObject, "set_stage_prev", -5, 0);
		sel.set_stage_next = Obj(sel.gameObject, "set_stage_next", 5, 0);
		sel.set_unlimit_rank = Button<unlimit_btn_rank>(sel.gameObject, "set_unlimit_rank", -7.55f, 0).gameObject;
		sel.set_unlimit_start = Button<unlimit_btn_start>(sel.gameObject, "set_unlimit_start", 7.45f, 0).gameObject;
		sel.set_unlimit_score = Obj(sel.gameObject, "set_unlimit_score", 0, -3);
		Score(sel.set_unlimit_score, "xScore_unlimit", 0, 0, 6);

		GameObject[] chapNum = new GameObject[8], stars = new GameObject[8];
		for (int n = 1; n <= 8; n++)
		{
			btn_stage b = Button<btn_stage>(sel.set_stage, "btn_stage" + n, -6.52f + 1.45f * n, 0);
			b.nStageIndex = n;
			b.lock_icon = Sprite(b.gameObject, "lock", 0, 0);
			ui_stage_stars s = b.gameObject.AddComponent<ui_stage_stars>();
			s.nStageIndex = n;
			s.lock_icon = b.lock_icon;
			s.scale = new GameObject[3];
			for (int i = 0; i < 3; i++) s.scale[i] = Sprite(b.gameObject, "star" + (i + 1), -0.3f + 0.3f * i, 0.4f);
			s.rotate = s.scale;
			s.hard_medal = Sprite(b.gameObject, "hard_medal", 0.4f, -0.3f);
			s.eff_ok = Sprite(b.gameObject, "eff_ok", 0, 0);
			s.eff_no = Sprite(b.gameObject, "eff_no", 0, 0);
			chapNum[n - 1] = Score(b.gameObject, "chap_num", -0.2f, 0, 1).gameObject;
			stars[n - 1] = b.gameObject;
		}
		Obj(null, "cur_stage", -5.07f, -1.25f).AddComponent<ui_cur_stage>();
		Sprite(null, "Stage_Skip", -3.62f, -1.25f);
		Sprite(null, "newChapter", 5, 1.6f).AddComponent<newChapter>();

		// the birds: 0 big (coin bird), 1 the free one, 2 small (magnetic); 0 and 2 wait off screen in chapter 0
		bird_select birds = Obj(null, "bird_select", 0, 0).AddComponent<bird_select>();
		birds.bird = new GameObject[3]; birds.bird_spr = new GameObject[3];
		birds.jump_angle = new float[] { 20, 20, 20 }; birds.jump_depth = new float[] { 0.3f, 0.3f, 0.3f }; birds.speed = new float[] { 3, 3, 3 };
		for (int i = 0; i < 3; i++)
		{
			btn_sel_char b = Button<btn_sel_char>(null, "CPlayer" + i, -1.6f + 1.6f * i, 0.8f);
			b.bird_index = i;
			b.bird_spr = Obj(b.gameObject, "spr", 0, 0);
			b.bird_spr.AddComponent<tk2dSprite>();
			b.bird_spr.AddComponent<tk2dSpriteAnimator>();
			if (i != 1) Sprite(b.gameObject, "in_char_lock" + i, 0, 0);
			birds.bird[i] = b.gameObject; birds.bird_spr[i] = b.bird_spr;
		}
		GameObject bigBird = birds.bird[0], smallBird = birds.bird[2];

		foreach (bool next in new[] { false, true })
		{
			btn_chap b = Button<btn_chap>(next ? sel.set_stage_next : sel.set_stage_prev, next ? "btn_chap_next" : "btn_chap_prev", 0, 0);
			b.nChapNext = next; b.chap_num = chapNum; b.stars = stars; b.bird_b = bigBird; b.bird_s = smallBird;
		}

		Score(null, "xScore_coin", 4.8f, 2.7f, 5);
		Button<btn_config>(null, "btn_config", -5.1f, 2.6f);
		Button<btn_gpc>(null, "btn_gpc", -4.1f, 2.6f);

		// unlock popup, kept in the scene: back[0] pays coins, back[1] spends stars (its button waits at x 100)
		unlock_main unlock = Obj(null, "UI_unlock_chapter", 0, 0).AddComponent<unlock_main>();
		unlock.fade = Sprite(unlock.gameObject, "fade", 0, 0);
		unlock.back = new GameObject[2]; unlock.btn_exit = new GameObject[2]; unlock.btn_unlock = new GameObject[2];
		unlock.star_counter = new GameObject[2]; unlock.star_counter_more = new GameObject[2];
		for (int m = 0; m < 2; m++)
		{
			GameObject back = unlock.back[m] = Sprite(unlock.gameObject, m == 0 ? "in_ui_main_unlock_chap_back_money" : "in_ui_main_unlock_chap_back_star", 0, 0);
			unlock.btn_exit[m] = Button<unlock_btn_exit>(back, "unlock_btn_exit" + m, 2.5f, 1.5f).gameObject;
			unlock.star_counter[m] = Score(back, "star_counter" + m, 0.8f, 0.3f, 3).gameObject;
			unlock.star_counter_more[m] = Score(back, "star_counter_more" + m, -0.8f, 0.3f, 3).gameObject;
		}
		unlock_btn_money money = Button<unlock_btn_money>(unlock.back[0], "in_ui_main_unlock_chap_btn_money", 0, -1);
		unlock_btn_star star = Button<unlock_btn_star>(unlock.back[1], "in_ui_unlock_chap_btn_star", 100, -1);
		money.bird_b = star.bird_b = bigBird; money.bird_s = star.bird_s = smallBird;
		unlock.btn_unlock[0] = money.gameObject; unlock.btn_unlock[1] = star.gameObject;

		// exit question on Back: its parts are scene roots that exit_game moves by their own positions
		exit_game exit = Obj(null, "exit_game", 0, 0).AddComponent<exit_game>();
		exit.fade = Sprite(null, "exit_fade", 0, 0);
		exit.title = Sprite(null, "in_ui_exit", 0, 1);
		exit.btn_yes = Button<exit_yes>(null, "exit_yes", -1.2f, -0.8f).gameObject;
		exit.btn_no = Button<exit_no>(null, "exit_no", 1.2f, -0.8f).gameObject;
	}

	/// <summary>An empty object under parent (or a root) at local x, y.</summary>
	public static GameObject Obj(GameObject parent, string name, float x, float y)
	{
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y, 0);
		return g;
	}

	/// <summary>An object with a blank SpriteRenderer (what alpha and color calls need).</summary>
	public static GameObject Sprite(GameObject parent, string name, float x, float y)
	{
		GameObject g = Obj(parent, name, x, y);
		g.AddComponent<SpriteRenderer>();
		return g;
	}

	/// <summary>A button: the script T (an xUIButton) on a sprite with a BoxCollider.</summary>
	public static T Button<T>(GameObject parent, string name, float x, float y) where T : Component
	{
		GameObject g = Sprite(parent, name, x, y);
		g.AddComponent<BoxCollider>();
		return g.AddComponent<T>();
	}

	/// <summary>A number display (xScore) of the given digit count, using the xNumSet1 digit prefab.</summary>
	public static xScore Score(GameObject parent, string name, float x, float y, int digits)
	{
		xScore s = Obj(parent, name, x, y).AddComponent<xScore>();
		s.number_count = digits;
		return s;
	}

	/// <summary>A popup of class T with its "fade" and "back" sprites set; buttons go under back.</summary>
	public static T Popup<T>(string name, out GameObject back) where T : MonoBehaviour
	{
		GameObject root = Obj(null, name, 0, 0);
		T main = root.AddComponent<T>();
		back = Sprite(root, "back", 0, 0);
		typeof(T).GetField("fade").SetValue(main, Sprite(root, "fade", 0, 0));
		typeof(T).GetField("back").SetValue(main, back);
		return main;
	}
}
