// More of the "Stage" scene (BuildStage calls BuildStageMore last): the result popup res_main "UI_result" a cleared
// stage slides in (res_btn_retry, res_btn_next, the numbers, the spots its stars drop on), and the prefabs a clear
// loads: "_prefabs/_ui/bigBirdBonusEffect" (hung under "UI_result"), "_prefabs/_eff/eff_hard_medal" (with the
// "_prefabs/_eff/eff_twinkle_star" it starts) and "_prefabs/_eff/eff_stage_light", which the menu ("Main") shows on
// the cleared stage's button. Registered on the first stage load (a clear always comes from a stage); each only if
// no other part registered it. Art is blank.
using System;
using UnityEngine;

public static partial class Scenes
{
	static partial void BuildStageMore()
	{
		RegisterStageMorePrefabs();
		BuildResultPopup();
		// The bird choice's price signs (cost, free, cost_vip) start hidden: select_cost grows the one that applies.
		for (int i = 0; i < 3; i++)
		{
			Transform signs = GameObject.Find("cost_" + i).transform;
			for (int k = 0; k < signs.childCount; k++) signs.GetChild(k).localScale = Vector3.zero;
		}
	}

	/// <summary>res_main "UI_result" 10 above the view (its Start hangs it on the camera; a clear slides it down to the
	/// middle): res_btn_retry, res_btn_next, res_num_coin / res_num_wisp / res_num_chap / res_num_stage, pos_star1..3
	/// where it drops "res_star" clones, each with a burst of spr_ui_star.</summary>
	public static res_main BuildResultPopup()
	{
		GameObject root = Child("UI_result", null, 0, 10);
		res_main r = root.AddComponent<res_main>();
		r.btn_retry = Button<res_btn_retry>("res_btn_retry", root, -1.5f, -2f);
		r.btn_next = Button<res_btn_next>("res_btn_next", root, 1.5f, -2f);
		r.num_coin = Score(root, "res_num_coin", 1.5f, -0.8f, 3).gameObject;
		r.num_wisp = Score(root, "res_num_wisp", -1f, -0.8f, 2).gameObject;
		r.num_chap = Score(root, "res_num_chap", -0.5f, 2.3f, 1).gameObject;
		r.num_stage = Score(root, "res_num_stage", 0.5f, 2.3f, 1).gameObject;
		r.type_eff_star = Asset("spr_ui_star");
		r.type_star = r.type_star1 = r.type_star2 = r.type_star3 = Asset("res_star");
		r.pos_star1 = Child("pos_star1", root, -1.2f, 0.8f);
		r.pos_star2 = Child("pos_star2", root, 0f, 1f);
		r.pos_star3 = Child("pos_star3", root, 1.2f, 0.8f);
		return r;
	}

	static void RegisterStageMorePrefabs()
	{
		if (Asset("res_star") == null) AssetPrefab("res_star", () => Spr("res_star", null, 0, 0));
		PrefabOnce("_prefabs/_ui/bigBirdBonusEffect", () => Spr("bigBirdBonusEffect", null, 0, 1.8f));
		PrefabOnce("_prefabs/_eff/eff_twinkle_star", () => Spr("eff_twinkle_star", null, 0, 0).AddComponent<shop_ad_eff>().gameObject);
		// placed by eff_hard_medal.create relative to the camera: beside the result's stars
		PrefabOnce("_prefabs/_eff/eff_hard_medal", () =>
		{
			GameObject g = Spr("eff_hard_medal", null, 2.6f, 1f);
			g.AddComponent<eff_hard_medal>().aura = Spr("aura", g, 0, 0);
			return g;
		});
		PrefabOnce("_prefabs/_eff/eff_stage_light", () =>
		{
			eff_stage_light e = new GameObject("eff_stage_light").AddComponent<eff_stage_light>();
			e.eff_base = Spr("eff_base", e.gameObject, 0, 0);
			e.eff_pattern1 = Spr("eff_pattern1", e.gameObject, 0, 0);
			e.eff_pattern2 = Spr("eff_pattern2", e.gameObject, 0, 0);
			return e.gameObject;
		});
	}

	static void PrefabOnce(string path, Func<GameObject> build)
	{
		if (Resources.Load(path) == null) Engine.Prefab(path, build);
	}
}
