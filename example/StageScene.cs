// Builder for the scene(s) "Stage", a stage or the endless run.
// The scene holds what every stage shares (xStage with its sounds, the stage music, the effect player,
// the leaves, the stage's popups); the stage itself is the prefab xStage.Start loads,
// "_stages/stage_<c>_<s>": the main camera (MoveCamera, the UI riding on it, the background), the bird,
// the goal (StageManager), the camera stopper, and whatever a stage holds (items, coins, checkpoints,
// barriers, hill breakers). Art is blank: sprites keep only colour and alpha. (The endless run loads
// "_stages/stage_unlimit" instead; AddMainCamera serves it too.)
using System;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>Clip names of the bird animations (tk2d libraries under _prefabs/_ani/).</summary>
	public static readonly string[] BirdClips = { "ani_bird_select", "ani_bird_wp", "ani_bird_wait", "ani_bird_idle", "ani_bird_push" };

	static void RegisterStage()
	{
		Engine.RegisterScene("Stage", BuildStage);
		RegisterStageAssets();
		for (int c = 0; c <= xStage.CHAPTER_MAX; c++)
			for (int s = 1; s <= xStage.STAGE_COUNT_IN_CHAPTER[c]; s++) RegisterStagePrefab(c, s);
		RegisterEndless();
	}

	/// <summary>Optional: another example file may add more of the stage scene's objects here (e.g. the result popup).</summary>
	static partial void BuildStageMore();

	// ---- the scene ----

	/// <summary>The "Stage" scene: xStage (first, so its Start loads the stage before the popups look for the camera),
	/// bgmGame, xMusic (unless one lives on from an earlier scene), "0 Stage", leafManager and the popups.</summary>
	public static void BuildStage()
	{
		xStage xs = new GameObject("xStage").AddComponent<xStage>();
		foreach (string f in new[] { "s_button", "s_item", "s_item_coin", "s_res_star", "s_goto_main", "s_cp_buy", "s_cp_check",
			"s_barr_dead", "s_barr_rounder", "s_barr_gate", "s_barr_elec", "s_barr_wheel", "s_barr_fall_small", "s_barr_fall_big",
			"s_barr_bullet", "s_barr_smash", "s_score" })
			typeof(xStage).GetField(f).SetValue(xs, Clip(f));
		xs.s_die = new[] { Clip("s_die0"), Clip("s_die1"), Clip("s_die2") };
		xs.s_flap = new[] { Clip("s_flap0"), Clip("s_flap1"), Clip("s_flap2") };
		GameObject hide = new GameObject("_hide");
		hide.SetActive(false);
		xs._hide = hide;

		AudioSource bgm = new GameObject("bgmGame").AddComponent<AudioSource>();
		bgm.clip = Clip("bgm_game");
		if (!xMusic.me) BuildMusicPlayer();
		new GameObject("0 Stage");

		leaf_Manager leaves = new GameObject("leafManager").AddComponent<leaf_Manager>();
		leaves.bEver = true;
		leaves.type_leaf1 = Asset("leaf_1");
		leaves.type_leaf2 = Asset("leaf_2");

		BuildDeadPopup();
		BuildStopPopup();
		BuildCheckPointPopup();
		BuildSelectPopup();
		BuildStageMore();
	}

	/// <summary>"xMusic": the effect player (xMusic + AudioSource), kept across scenes.</summary>
	public static xMusic BuildMusicPlayer()
	{
		GameObject g = new GameObject("xMusic");
		g.AddComponent<AudioSource>();
		xMusic m = g.AddComponent<xMusic>();
		foreach (System.Reflection.FieldInfo f in typeof(xMusic).GetFields())
			if (f.FieldType == typeof(AudioClip)) f.SetValue(m, Clip(f.Name));
		return m;
	}

	/// <summary>dead_main "UI_dead" placed above the view (its Start drops it in): restart/retry buttons,
	/// the restart question (yes/no, title).</summary>
	public static dead_main BuildDeadPopup()
	{
		GameObject root = Child("UI_dead", null, 0, 10);
		dead_main d = root.AddComponent<dead_main>();
		d.btn_restart = Button<dead_btn_restart>("in_ui_die_btn_restart", root, -1.5f, -1.2f);
		d.btn_retry = Button<dead_btn_retry>("in_ui_die_btn_retry", root, 1.5f, -1.2f);
		d.btn_yes = Button<restart_btn_yes>("in_ui_restart_btn_yes", root, -1.2f, -1.2f);
		d.btn_no = Button<restart_btn_no>("in_ui_restart_btn_no", root, 1.2f, -1.2f);
		d.title = Spr("in_ui_restart_title", root, 0, 1);
		return d;
	}

	/// <summary>stop_main "UI_stop" above the view: title, stop_btn_yes, stop_btn_no, fade.</summary>
	public static stop_main BuildStopPopup()
	{
		GameObject root = Child("UI_stop", null, 0, 10);
		stop_main s = root.AddComponent<stop_main>();
		s.title = Spr("in_ui_stop_title", root, 0, 1);
		s.btn_yes = Button<stop_btn_yes>("stop_btn_yes", root, -1.2f, -1.2f);
		s.btn_no = Button<stop_btn_no>("stop_btn_no", root, 1.2f, -1.2f);
		s.fade = Spr("stop_fade", root, 0, 0, 0f);
		return s;
	}

	/// <summary>cp_main "UI_CheckPoint" above the view: title, cp_btn_x, cp_btn_unlock.</summary>
	public static cp_main BuildCheckPointPopup()
	{
		GameObject root = Child("UI_CheckPoint", null, 0, 10);
		cp_main c = root.AddComponent<cp_main>();
		c.title = Spr("in_ui_cp_title", root, 0, 1);
		c.btn_x = Button<cp_btn_x>("cp_btn_x", root, -2f, -1.2f);
		c.btn_unlock = Button<cp_btn_unlock>("in_ui_cp_btn_unlock", root, 1f, -1.2f);
		return c;
	}

	/// <summary>select_main "UI_select" (bird choice on the death screen, chapters 1+): fade, back with
	/// cost_0..2 (select_cost), select_character (three birds), select_btn_sel_char0..2, capture.</summary>
	public static select_main BuildSelectPopup()
	{
		GameObject root = Child("UI_select", null, 0, 10);
		select_main s = root.AddComponent<select_main>();
		s.fade = Spr("select_fade", root, 0, -10, 0f);
		s.back = Spr("select_back", root, 0, 0);
		s.capture = Spr("select_capture", s.back, 0, 0.5f);
		GameObject chars = Spr("select_character", s.back, 0, 0);
		select_character sc = chars.AddComponent<select_character>();
		sc.capture = s.capture;
		sc.bird = new GameObject[3];
		sc.bird_spr = new GameObject[3];
		sc.jump_angle = new[] { 10f, 10f, 10f };
		sc.jump_depth = new[] { 0.2f, 0.2f, 0.2f };
		sc.speed = new[] { 3f, 3f, 3f };
		for (int i = 0; i < 3; i++)
		{
			float x = (i - 1) * 2.5f;
			sc.bird[i] = Spr("select_bird" + i, chars, x, 0);
			sc.bird_spr[i] = Tk2d("select_bird_spr" + i, sc.bird[i], 0, 0).gameObject;
			sc.bird_spr[i].AddComponent<tk2dSpriteAnimator>();
			GameObject cost = Spr("cost_" + i, s.back, x, -1.3f);
			select_cost c = cost.AddComponent<select_cost>();
			c.cost = Spr("cost", cost, 0, 0);
			c.free = Spr("free", cost, 0, 0);
			c.cost_vip = Spr("cost_vip", cost, 0, 0);
			select_btn_sel_char b = Button<select_btn_sel_char>("select_btn_sel_char" + i, s.back, x, 0).GetComponent<select_btn_sel_char>();
			b.bird_index = i;
			b.bird_spr = sc.bird_spr[i];
			b.capture = s.capture;
		}
		return s;
	}

	// ---- the stage prefab ----

	/// <summary>Registers "_stages/stage_<c>_<s>": "Main Camera" (tag MainCamera, Camera, MoveCamera with its stopper) at
	/// (0,0,-10) carrying "UI" (xScore_coin, UI_gauge, star1..3, in_ui_stop_btn) and "background"; "BirdPlayer"
	/// (Bird, BirdMove, tk2d animator and sprite, BoxCollider, kinematic Rigidbody, layer Player) perched at (-5,0),
	/// 5 left of the camera as MoveCamera keeps it;
	/// "_StageManager" (StageManager, trigger) at x = length; "stopper" at (length - 5, 0). content adds the stage's own
	/// objects to the root (see AddItem, AddCoin, AddCheckPoint, AddBarrier, AddHillBreaker). Setup registers every
	/// numbered stage without content; a call after Setup registers one again with its own.</summary>
	public static GameObject RegisterStagePrefab(int chapter, int stage, Action<GameObject> content = null, float length = 60)
	{
		return Engine.Prefab("_stages/stage_" + chapter + "_" + stage, () =>
		{
			GameObject root = new GameObject("stage_" + chapter + "_" + stage);
			MoveCamera mc = AddMainCamera(root, true).GetComponent<MoveCamera>();
			mc.stopper = Child("stopper", root, length - 5, 0);
			mc.stage_item_count = 20;

			AddBird(root, -5, 0);
			GameObject goal = Child("_StageManager", root, length, 0);
			goal.AddComponent<StageManager>().easyList = new GameObject[0];
			Collider(goal, true).size = new Vector3(1, 20, 1);
			content?.Invoke(root);
			return root;
		});
	}

	/// <summary>"Main Camera" (tag MainCamera, Camera) at (0,0,-10) under root with what rides on it: MoveCamera
	/// (eff_star, no stopper), "UI" (xScore_coin, UI_gauge, star1..3, in_ui_stop_btn) and, if asked, "background"
	/// (parallax sets). Reusable for the endless stage (which loads its own background).</summary>
	public static GameObject AddMainCamera(GameObject root, bool withBackground)
	{
		GameObject cam = Child("Main Camera", root, 0, 0);
		cam.tag = "MainCamera";
		cam.transform.localPosition = new Vector3(0, 0, -10);
		cam.AddComponent<Camera>();
		MoveCamera mc = cam.AddComponent<MoveCamera>();
		mc.eff_star = Asset("spr_ui_star");
		GameObject ui = Child("UI", cam, 0, 0);
		ui.transform.localPosition = new Vector3(0, 0, 10);
		xScore coin = Child("xScore_coin", ui, -4.8f, 2.7f).AddComponent<xScore>();
		coin.ScoreSetIndex = 1;
		coin.number_count = 4;
		Child("UI_gauge", ui, -2, 2.7f).AddComponent<tk2dClippedSprite>().ClipRect = new Rect(0, 0, 0, 1);
		for (int i = 1; i <= 3; i++) Tk2d("star" + i, ui, -2.5f + i, 2.7f).color = new Color(1, 1, 1, 0.3f);
		Button<stop_btn>("in_ui_stop_btn", ui, 5, 2.6f);
		if (!withBackground) return cam;

		background b = Child("background", cam, 0, 0).AddComponent<background>();
		b.transform.localPosition = new Vector3(0, 0, 10);
		b.ground_top = -2;
		b.back1_1 = b.back1_2 = Asset("back1");
		b.back2_1 = b.back2_2 = b.back2_3 = b.back2_4 = Asset("back2");
		b.back3_1 = b.back3_2 = Asset("back3");
		return cam;
	}

	/// <summary>"BirdPlayer" with Bird (lightning, featherMaker, boomStar, bolt effects) and BirdMove (player = itself).</summary>
	public static GameObject AddBird(GameObject root, float x, float y)
	{
		GameObject g = Child("BirdPlayer", root, x, y);
		g.layer = LayerMask.NameToLayer("Player");
		g.AddComponent<tk2dSpriteAnimator>();
		g.AddComponent<tk2dSprite>();
		Collider(g, true).size = new Vector3(0.5f, 0.5f, 1);
		g.AddComponent<Rigidbody>().isKinematic = true;
		Bird bird = g.AddComponent<Bird>();
		bird.lightning = Asset("spr_eff_lightning");
		bird.featherMaker = Asset("ParticleFeather");
		bird.boomStar = Asset("xEffect_boom_star");
		bird.bolt = Asset("xEffect_bird_bolt");
		g.AddComponent<BirdMove>().player = g;
		return g;
	}

	/// <summary>A star item "name" (item_1, layer Item, trigger) with its five item_mover effects.</summary>
	public static GameObject AddItem(GameObject root, string name, float x, float y)
	{
		GameObject g = Tk2d(name, root, x, y).gameObject;
		g.layer = LayerMask.NameToLayer("Item");
		Collider(g, true);
		item_1 it = g.AddComponent<item_1>();
		it.eff1 = it.eff2 = it.eff3 = it.eff4 = it.eff5 = Asset("item_mover");
		return g;
	}

	/// <summary>A coin "coin<index>" (index 1..3, layer Item, trigger).</summary>
	public static GameObject AddCoin(GameObject root, int index, float x, float y)
	{
		GameObject g = Tk2d("coin" + index, root, x, y).gameObject;
		g.layer = LayerMask.NameToLayer("Item");
		Collider(g, true);
		g.AddComponent<coin>();
		return g;
	}

	/// <summary>"CheckPoint<index>" at (x, y): buy title and arrow, "spr_obj_cp<index>" (where the bird perches) and
	/// "cp_collider<index>" (tag CPoint, layer Item, the trigger the bird lands on from above), aura effects.</summary>
	public static GameObject AddCheckPoint(GameObject root, int index, float x, float y)
	{
		GameObject g = Child("CheckPoint" + index, root, x, y);
		CheckPoint cp = g.AddComponent<CheckPoint>();
		cp.cp_buy_title = Tk2d("cp_buy_title", g, 0, 1.5f).gameObject;
		cp.cp_buy_arrow = Tk2d("cp_buy_arrow", g, 0, 1f).gameObject;
		Tk2d("spr_obj_cp" + index, g, 0, 0);
		cp.cp_collider = Child("cp_collider" + index, g, 0, 0);
		cp.cp_collider.tag = "CPoint";
		cp.cp_collider.layer = LayerMask.NameToLayer("Item");
		Collider(cp.cp_collider, true).size = new Vector3(1, 0.5f, 1);
		cp.type_eff_no_check1 = Asset("spr_obj_cp_aura_1");
		cp.type_eff_no_check2 = cp.type_eff_check = Asset("spr_obj_cp_aura_2");
		return g;
	}

	/// <summary>A barrier collider "name" with a tag (Bolt, Wheel, Rounder, Bullet, Finish or any) on a layer
	/// (Barrier, BarrierBase, BarrierBullet, Key).</summary>
	public static GameObject AddBarrier(GameObject root, string name, string tag, float x, float y, string layer = "Barrier")
	{
		GameObject g = Tk2d(name, root, x, y).gameObject;
		g.tag = tag;
		g.layer = LayerMask.NameToLayer(layer);
		Collider(g, true);
		return g;
	}

	/// <summary>A CameraHillBreaker trigger "name" (tall, at x): the camera climbs (power > 0) or sinks to limitY.</summary>
	public static CameraHillBreaker AddHillBreaker(GameObject root, string name, float x, float power, float limitY, bool freefalling = false)
	{
		GameObject g = Child(name, root, x, 0);
		Collider(g, true).size = new Vector3(0.5f, 20, 1);
		CameraHillBreaker h = g.AddComponent<CameraHillBreaker>();
		h.HillClimbPower = power;
		h.HillClimbLimitY = limitY;
		h.isFreefalling = freefalling;
		return h;
	}

	// ---- assets: prefabs loaded by path, prefabs held in fields, sounds, bird animations ----

	static void RegisterStageAssets()
	{
		foreach (string a in new[] { "ani_bird_big", "ani_bird3d", "ani_bird_small", "ani_bird_big_free", "ani_bird_small_free" })
			if (Resources.Load("_prefabs/_ani/" + a) == null)
			{
				var lib = new tk2dSpriteAnimation { name = a };
				lib.clipNames.AddRange(BirdClips);
				Engine.RegisterAsset("_prefabs/_ani/" + a, lib);
			}
		Engine.Prefab("_prefabs/_ui/UI_pause", () =>
		{
			GameObject root = new GameObject("UI_pause");
			root.AddComponent<pause_main>();
			GameObject back = Spr("pause_back", root, 0, 0, 0f);
			GameObject play = Button<pause_play_btn>("pause_play_btn", root, 0, 0);
			xMaster.SetAlphaDirect(play, 0f);
			GameObject pause = Button<pause_btn>("in_ui_pause_btn", root, 5, 3.8f);
			pause_btn p = pause.GetComponent<pause_btn>();
			p.pause_play_btn = play;
			p.pause_back = back;
			pause_play_btn pp = play.GetComponent<pause_play_btn>();
			pp.pause_btn = pause;
			pp.pause_back = back;
			return root;
		});
		Engine.Prefab("_prefabs/_ui/UI_skip_stage_game", () =>
		{
			GameObject root = new GameObject("UI_skip_stage_game");
			skip_main s = root.AddComponent<skip_main>();
			s.fade = Spr("skip_fade", root, 0, 0, 0f);
			s.back = Spr("in_ui_popup_skip_stage_game", root, 0, 0);
			return root;
		});
		Engine.Prefab("_prefabs/_item/item_3_coin/coin_rewind", () =>
		{
			GameObject g = Tk2d("coin_rewind", null, 0, 0).gameObject;
			Collider(g, true);
			g.AddComponent<coin_rewind>();
			return g;
		});
		Engine.Prefab("_prefabs/_eff/backTrans", () => Spr("backTrans", null, 0, 0, 0f).AddComponent<backTrans>().gameObject);
		Engine.Prefab("_prefabs/_eff/tuto_pointers", () =>
		{
			GameObject g = new GameObject("tuto_pointers");
			tuto_pointer t = g.AddComponent<tuto_pointer>();
			t.pointer = new GameObject[3];
			for (int i = 0; i < 3; i++) t.pointer[i] = Spr("pointer" + i, g, i * 0.3f, 0, 0f);
			return g;
		});
		Engine.Prefab("_prefabs/_cp/cp_lock_icon", () =>
		{
			// CheckPoint places and hides the root; the icon inside bobs on its local y.
			GameObject g = new GameObject("cp_lock_icon");
			Spr("lock_icon", g, 0, 0).AddComponent<cp_lock_icon>();
			return g;
		});

		// Prefabs held in fields (a path of their own so each is built once; no script loads them by it).
		AssetPrefab("leaf_1", () => Spr("leaf_1", null, 0, 0).AddComponent<leaf>().gameObject);
		AssetPrefab("leaf_2", () => Spr("leaf_2", null, 0, 0).AddComponent<leaf>().gameObject);
		foreach (string b in new[] { "back1", "back2", "back3" }) AssetPrefab(b, () => Spr(b, null, 0, 0));
		AssetPrefab("spr_ui_star", () => Tk2d("spr_ui_star", null, 0, 0).gameObject.AddComponent<spr_ui_star>().gameObject);
		AssetPrefab("item_mover", () => Spr("item_mover", null, 0, 0).AddComponent<item_mover>().gameObject);
		AssetPrefab("spr_eff_lightning", () => Tk2d("spr_eff_lightning", null, 0, 0).gameObject.AddComponent<spr_eff_lightning>().gameObject);
		AssetPrefab("spr_eff_feather", () => Spr("spr_eff_feather", null, 0, 0).AddComponent<spr_eff_feather>().gameObject);
		AssetPrefab("ParticleFeather", () =>
		{
			ParticleFeather p = new GameObject("ParticleFeather").AddComponent<ParticleFeather>();
			p.feather1 = p.feather2 = Asset("spr_eff_feather");
			p.maxCount = 5;
			return p.gameObject;
		});
		AssetPrefab("eff_boom_star", () => Tk2d("eff_boom_star", null, 0, 0).gameObject.AddComponent<eff_boom_star>().gameObject);
		AssetPrefab("xEffect_boom_star", () =>
		{
			xEffect_boom_star e = new GameObject("xEffect_boom_star").AddComponent<xEffect_boom_star>();
			e.boom1 = e.boom2 = Asset("eff_boom_star");
			return e.gameObject;
		});
		AssetPrefab("spr_eff_bolt", () => Tk2d("spr_eff_bolt", null, 0, 0).gameObject);
		AssetPrefab("xEffect_bird_bolt", () =>
		{
			xEffect_bird_bolt e = new GameObject("xEffect_bird_bolt").AddComponent<xEffect_bird_bolt>();
			e.bolt1 = e.bolt2 = e.bolt3 = Asset("spr_eff_bolt");
			return e.gameObject;
		});
		AssetPrefab("spr_obj_cp_aura_1", () => Tk2d("spr_obj_cp_aura_1", null, 0, 0).gameObject.AddComponent<spr_obj_cp_aura_1>().gameObject);
		AssetPrefab("spr_obj_cp_aura_2", () => Tk2d("spr_obj_cp_aura_2", null, 0, 0).gameObject.AddComponent<spr_obj_cp_aura_2>().gameObject);
	}

	const string fieldPrefabs = "_stage_field_prefabs/";
	static void AssetPrefab(string name, Func<GameObject> build) { Engine.Prefab(fieldPrefabs + name, build); }
	/// <summary>A prefab the stage's objects hold in fields (registered by RegisterStage under its name).</summary>
	public static GameObject Asset(string name) { return (GameObject)Resources.Load(fieldPrefabs + name); }

	// ---- small makers ----

	static AudioClip Clip(string name) { return new AudioClip { name = name }; }

	static GameObject Child(string name, GameObject parent, float x, float y)
	{
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y, 0);
		return g;
	}

	static GameObject Spr(string name, GameObject parent, float x, float y, float alpha = 1f)
	{
		GameObject g = Child(name, parent, x, y);
		g.AddComponent<SpriteRenderer>().color = new Color(1, 1, 1, alpha);
		return g;
	}

	static tk2dSprite Tk2d(string name, GameObject parent, float x, float y)
	{
		return Child(name, parent, x, y).AddComponent<tk2dSprite>();
	}

	static GameObject Button<T>(string name, GameObject parent, float x, float y) where T : Component
	{
		GameObject g = Spr(name, parent, x, y);
		Collider(g, false);
		g.AddComponent<T>();
		return g;
	}

	static BoxCollider Collider(GameObject g, bool trigger)
	{
		BoxCollider c = g.AddComponent<BoxCollider>();
		c.isTrigger = trigger;
		return c;
	}
}
