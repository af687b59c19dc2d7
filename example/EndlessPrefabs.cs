// The endless run's prefabs: "_stages/stage_unlimit" (camera with the endless score bar "UI_score", the bird,
// "_StageManager", ground pieces that rewind ahead, unlimit_controller with every pool it draws from), the
// chapter backgrounds xStage loads for it ("_prefabs/_ui/background<c>"), the result popup
// ("_prefabs/_ui/Unlimit_popup_res"). Art is blank.
// Pool objects wait inactive; each is recycled when it falls behind the camera, through unlimit_object's own
// OnBecameInvisible (a renderer on the pool object) or an onInvisibleListener on its main part.
using System;
using UnityEngine;

public static partial class Scenes
{
	static void RegisterEndless()
	{
		for (int c = 0; c <= xStage.CHAPTER_MAX; c++)
		{
			string ch = "_ch" + c;
			foreach (string b in new[] { "back1", "back2", "back3" }) AssetPrefab(b + ch, () => Spr(b + ch, null, 0, 0));
			Engine.Prefab("_prefabs/_ui/background" + c, () =>
			{
				background g = new GameObject("background" + ch).AddComponent<background>();
				g.ground_top = -2;
				g.back1_1 = g.back1_2 = Asset("back1" + ch);
				g.back2_1 = g.back2_2 = g.back2_3 = g.back2_4 = Asset("back2" + ch);
				g.back3_1 = g.back3_2 = Asset("back3" + ch);
				return g.gameObject;
			});
		}
		Engine.Prefab("_prefabs/_ui/Unlimit_popup_res", BuildEndlessResult);

		AssetPrefab("unlimit_ball", () =>
		{
			Barr_cannon_ball b = new GameObject("cannon_ball").AddComponent<Barr_cannon_ball>();
			b.rounder = Part("ball", b.gameObject, null, 0, 0, "Rounder");
			return b.gameObject;
		});
		AssetPrefab("unlimit_bullet_ring", () => Spr("bullet_ring", null, 0, 0).AddComponent<Barr_bullet_ring>().gameObject);
		AssetPrefab("unlimit_bullet", () =>
		{
			GameObject g = Part("bullet", null, null, 0, 0, "Bullet", "BarrierBullet");
			g.AddComponent<Barr_bullet>().bulletRing = Asset("unlimit_bullet_ring");
			return g;
		});
		AssetPrefab("unlimit_mass", () => Spr("mass", null, 0, 0).AddComponent<spr_eff_boomSmash>().gameObject);
		Engine.Prefab("_stages/stage_unlimit", BuildEndlessStage);
	}

	/// <summary>"stage_unlimit": "Main Camera" (AddMainCamera without background; "UI_score" with "xScore_score"),
	/// "BirdPlayer" at (-5,0), "_StageManager" (no goal trigger), three "ground" pieces (ground_rewinder, 11 wide),
	/// "unlimit_controller" with its pools and "coin" (coin_base), all waiting off stage.</summary>
	static GameObject BuildEndlessStage()
	{
		GameObject root = new GameObject("stage_unlimit");
		GameObject cam = AddMainCamera(root, false);
		GameObject bar = Child("UI_score", cam, 0, 0);
		bar.transform.localPosition = new Vector3(0, 2.3f, 10);
		Child("xScore_score", bar, 0.3f, 0).AddComponent<xScore>().number_count = 3;
		AddBird(root, -5, 0);
		Child("_StageManager", root, 0, 0).AddComponent<StageManager>().easyList = new GameObject[0];
		for (int i = 0; i < 3; i++) Spr("ground", root, -5.5f + 11 * i, -3).AddComponent<ground_rewinder>();

		GameObject pools = Child("unlimit_controller", root, 0, 0);
		unlimit_controller u = pools.AddComponent<unlimit_controller>();
		u.coin_base = AddCoin(pools, 0, -100, 0);
		u.coin_base.name = "coin";
		u.items = Pool(pools, 8, "item_set", 0, NONE, g =>
		{
			GameObject it = AddItem(g, "item", 0, 0);
			it.AddComponent<SpriteRenderer>();
			it.AddComponent<onInvisibleListener>().target_parent = g;
		});
		u.obRounder = Pool(pools, 4, "spr_barr_obj_rounder", 0, NONE, g =>
		{
			GameObject r = Part("rounder", g, g, 0, 0, "Rounder");
			r.AddComponent<Rigidbody>().useGravity = false;
			g.AddComponent<Barr_rounder>().rounder = r;
		});
		u.obSpearBall = Pool(pools, 2, "barr_spear_ball", 0, SOLID, g =>
		{
			Barr_spear_ball s = g.AddComponent<Barr_spear_ball>();
			s.b = new GameObject[4];
			for (int i = 0; i < 4; i++) s.b[i] = Part("spear" + i, g, null, 0, 0);
		});
		u.obBlock_top = Pool(pools, 4, "barr_block_top", 3, SOLID, null);
		u.obBlock_bot = Pool(pools, 4, "barr_block_bot", -3, SOLID, null);
		u.obWheel_top = Pool(pools, 3, "barr_wheel_top", 2, SPRITE, Wheel);
		u.obWheel_bot = Pool(pools, 3, "barr_wheel_bot", -2, SPRITE, Wheel);
		u.obWave = Pool(pools, 6, "barr_wave", 0, SPRITE, g =>
		{
			Barr_wave w = g.AddComponent<Barr_wave>();
			w.top = Part("wave_top", g, null, 0, 4);
			w.bot = Part("wave_bot", g, null, 0, -4);
		});
		u.obBlade_top = Pool(pools, 6, "barr_blade_top", 2.5f, SPRITE, Blade);
		u.obBlade_bot = Pool(pools, 6, "barr_blade_bot", -2.5f, SPRITE, g => { Blade(g); g.transform.localEulerAngles = new Vector3(0, 0, 180); });
		u.obGate = Pool(pools, 2, "barr_gate", 0, SPRITE, g =>
		{
			Barr_gate b = g.AddComponent<Barr_gate>();
			b.top = Part("gate_top", g, null, 0, 4);
			b.bot = Part("gate_bot", g, null, 0, -4);
			b.key = Part("gate_key", g, null, 0, 0, "Untagged", "Key");
			b.key.AddComponent<Barr_gate_key>();
		});
		u.obFaller1 = Pool(pools, 6, "barr_faller1", 0, SOLID, Faller);
		u.obFaller2 = Pool(pools, 6, "barr_faller2", 0, SOLID, Faller);
		u.obCannon = Pool(pools, 4, "barr_cannon", 0, NONE, g =>
		{
			Barr_cannon c = Part("cannon", g, g, 0, 0).AddComponent<Barr_cannon>();
			c.type_ball = Asset("unlimit_ball");
			c.balls = new[] { new Barr_cannon.cannon_ball() };
		});
		u.obRing = Pool(pools, 2, "barr_ring_stone", 0, SOLID, g => g.AddComponent<Barr_ring_stone>().move_desc = new Vector2[1]);
		u.obBullet = Pool(pools, 4, "barr_bullet_one_shot", 0, NONE, g =>
		{
			Collider(g, true).size = new Vector3(1, 10, 1);
			g.AddComponent<Barr_bullet_one_shot>().bullet = Asset("unlimit_bullet");
		});
		u.obBolt = Pool(pools, 4, "barr_bolt", 0, SPRITE, g =>
		{
			Barr_bolt b = g.AddComponent<Barr_bolt>();
			b.bolt = Part("bolt", g, null, 0, 0, "Bolt");
			b.limit_top = 2;
			b.limit_bot = -2;
		});
		u.obLever1 = Pool(pools, 2, "barr_lever_thorn", 0, NONE, g =>
		{
			Barr_lever_thorn t = g.AddComponent<Barr_lever_thorn>();
			t.set = Part("set", g, g, 0, 0);
			t.lever_unlimit = Lever(g);
		});
		u.obLever2 = Pool(pools, 2, "barr_lever_wall", 0, NONE, g =>
		{
			Barr_lever_wall w = g.AddComponent<Barr_lever_wall>();
			w.set = Part("set", g, g, 0, 0);
			w.top = Part("wall_top", w.set, null, 0, 0);
			w.bot = Part("wall_bot", w.set, null, 0, 0);
			w.lever_unlimit = Lever(g);
		});
		u.obStone = Pool(pools, 3, "barr_stone", 0, SOLID, g => g.AddComponent<Barr_stone>().move = new Vector3[1]);
		u.obSmash = Pool(pools, 2, "barr_smash", 0, SOLID, g =>
		{
			Barr_smash s = g.AddComponent<Barr_smash>();
			s.type_mass = new GameObject[5];
			for (int i = 0; i < 5; i++) s.type_mass[i] = Asset("unlimit_mass");
		});
		return root;
	}

	const int NONE = 0, SPRITE = 1, SOLID = 2;

	/// <summary>n inactive pool objects "name" (unlimit_object) at (-100, y) under parent. With a body (SPRITE, or
	/// SOLID: a barrier too) the object's own OnBecameInvisible recycles it; parts adds the rest.</summary>
	static GameObject[] Pool(GameObject parent, int n, string name, float y, int body, Action<GameObject> parts)
	{
		GameObject[] list = new GameObject[n];
		for (int i = 0; i < n; i++)
		{
			GameObject g = body == SOLID ? Part(name, parent, null, -100, y) : body == SPRITE ? Spr(name, parent, -100, y) : Child(name, parent, -100, y);
			g.AddComponent<unlimit_object>();
			parts?.Invoke(g);
			g.SetActive(false);
			list[i] = g;
		}
		return list;
	}

	/// <summary>A barrier sprite "name" (trigger, tag, layer); with an owner, an onInvisibleListener tells the owner.</summary>
	static GameObject Part(string name, GameObject parent, GameObject owner, float x, float y, string tag = "Untagged", string layer = "Barrier")
	{
		GameObject g = Spr(name, parent, x, y);
		g.tag = tag;
		g.layer = LayerMask.NameToLayer(layer);
		Collider(g, true);
		if (owner != null) g.AddComponent<onInvisibleListener>().target_parent = owner;
		return g;
	}

	static void Wheel(GameObject g) { g.AddComponent<Barr_wheel>().wheel = Part("wheel", g, null, 0, 0, "Wheel"); }

	static void Blade(GameObject g)
	{
		Barr_blade b = g.AddComponent<Barr_blade>();
		b.blade_base = Spr("blade_base", g, 0, 1);
		b.blade = Part("blade", g, null, 0, 1);
	}

	static void Faller(GameObject g)
	{
		g.AddComponent<Rigidbody>();
		g.AddComponent<Barr_faller>();
	}

	/// <summary>"lever_unlimit" under a lever obstacle: the lever (Barr_lever, Item trigger) telling the obstacle.</summary>
	static GameObject Lever(GameObject g)
	{
		GameObject at = Child("lever_unlimit", g, -6, 0);
		GameObject l = Part("lever", at, null, 0, 0, "Untagged", "Item");
		Barr_lever b = l.AddComponent<Barr_lever>();
		b.target = g;
		b.lever = Spr("lever_stick", l, 0, 0);
		b.lever_base = Spr("lever_base", l, 0, 0);
		return at;
	}

	/// <summary>"Unlimit_popup_res": fade, "back" (slides up into view) with ui_score_now, ui_score_best and new_score;
	/// the button sets slide in from the sides: nor_rank (unlimit_btn_rank), nor_retry (unlimit_res_btn_retry),
	/// new_retry ("unlimit_res_btn_retry_new"), new_fb (unlimit_res_btn_fb); all wait off screen.</summary>
	static GameObject BuildEndlessResult()
	{
		GameObject root = new GameObject("Unlimit_popup_res");
		unlimit_res_main r = root.AddComponent<unlimit_res_main>();
		r.fade = Spr("unlimit_res_fade", root, 0, 0, 0f);
		r.back = Spr("unlimit_res_back", root, 0, -10);
		Child("ui_score_now", r.back, 0.3f, 0.5f).AddComponent<xScore>().number_count = 3;
		Child("ui_score_best", r.back, 0.3f, -0.5f).AddComponent<xScore>().number_count = 3;
		r.new_score = Spr("new_score", r.back, 1.5f, 0.5f);
		r.new_score.transform.localScale = Vector3.zero;
		r.nor_rank = Child("nor_rank", root, -20, 0);
		Button<unlimit_btn_rank>("unlimit_btn_rank", r.nor_rank, -1.5f, -2.2f);
		r.nor_retry = Child("nor_retry", root, 20, 0);
		Button<unlimit_res_btn_retry>("unlimit_res_btn_retry", r.nor_retry, 1.5f, -2.2f);
		r.new_retry = Child("new_retry", root, -20, 0);
		Button<unlimit_res_btn_retry>("unlimit_res_btn_retry_new", r.new_retry, -1.5f, -2.2f);
		r.new_fb = Child("new_fb", root, 20, 0);
		Button<unlimit_res_btn_fb>("unlimit_res_btn_fb", r.new_fb, 1.5f, -2.2f);
		return root;
	}
}
