// The prefabs the menu's scripts load with Resources.Load (and the leaf prefabs its leaf managers hold),
// built in code with the objects and fields their scripts use; popup buttons are the real xUIButton scripts
// with a BoxCollider, placed under the popup's sliding "back".
using UnityEngine;

public static partial class Scenes
{
	// held only by leaf_Manager fields; named as leaf_Manager.killLeaf finds their clones
	const string LEAF_1 = "_main_scene/leaf_1", LEAF_2 = "_main_scene/leaf_2";

	static void RegisterMenuPrefabs()
	{
		GameObject back;

		// digits for every xScore: num[d] is the sprite of digit d
		Engine.Prefab("_prefabs/_ui_score/source/xNumSet1", () =>
		{
			xScoreSet set = Obj(null, "xNumSet1", 0, 0).AddComponent<xScoreSet>();
			set.num = new GameObject[10];
			for (int d = 0; d < 10; d++) set.num[d] = Sprite(set.gameObject, "num" + d, 0, 0);
			return set.gameObject;
		});

		Engine.Prefab(LEAF_1, () => Sprite(null, "leaf_1", 0, 0).AddComponent<leaf>().gameObject);
		Engine.Prefab(LEAF_2, () => Sprite(null, "leaf_2", 0, 0).AddComponent<leaf>().gameObject);

		// full-screen fade (eff_fade): the tk2d sprite whose alpha it drives
		Engine.Prefab("_prefabs/_eff_base/eff_fade_obj", () =>
		{
			GameObject g = Obj(null, "eff_fade_obj", 0, 0);
			g.AddComponent<tk2dSprite>();
			g.AddComponent<eff_fade>();
			return g;
		});

		// chapter wipe
		Engine.Prefab("_prefabs/_ui/fade_chapter", () =>
		{
			GameObject g = Obj(null, "fade_chapter", 20, 0);
			Sprite(g, "wipe", 0, 0);
			g.AddComponent<fade_chapter>();
			return g;
		});

		// tutorial pointer: three rings
		Engine.Prefab("_prefabs/_eff/tuto_pointers", () =>
		{
			tuto_pointer p = Obj(null, "tuto_pointers", 0, 0).AddComponent<tuto_pointer>();
			p.pointer = new GameObject[3];
			for (int i = 0; i < 3; i++) p.pointer[i] = Sprite(p.gameObject, "pointer" + i, 0, 0);
			return p.gameObject;
		});

		Engine.Prefab("_prefabs/_ui/UI_popup_purchase_complete", () =>
		{
			complete_main c = Popup<complete_main>("UI_popup_purchase_complete", out back);
			c.btn_exit = Button<complete_ok_btn>(back, "in_ui_popup_purchase_ok_btn", 0, -1).gameObject;
			return c.gameObject;
		});

		Engine.Prefab("_prefabs/_ui/UI_popup_easy_mode", () =>
		{
			easy_main e = Popup<easy_main>("UI_popup_easy_mode", out back);
			Button<easy_btn_easy>(back, "easy_btn_easy", -1.3f, -0.5f);
			Button<easy_btn_hard>(back, "easy_btn_hard", 1.3f, -0.5f);
			e.exit = Button<easy_btn_exit>(back, "easy_btn_exit", 2.8f, 1.6f).gameObject;
			return e.gameObject;
		});

		Engine.Prefab("_prefabs/_ui/UI_shop", () =>
		{
			shop_main s = Popup<shop_main>("UI_shop", out back);
			Button<shop_btn_1>(back, "in_ui_shop_btn1", -2, -0.5f);
			Button<shop_btn_2>(back, "in_ui_shop_btn2", 0, -0.5f);
			Button<shop_btn_3>(back, "in_ui_shop_btn3", 2, -0.5f);
			Button<shop_btn_exit>(back, "shop_btn_exit", 3.5f, 2);
			// the free-coin video: showAdMovie on its own collider, with the prompt it hides
			showAdMovie movie = Button<showAdMovie>(back, "shop_free_movie", 0, 1.3f);
			movie.freecoinshow = Sprite(movie.gameObject, "freecoinshow", 0, 0.4f);
			return s.gameObject;
		});

		// skip-stage offer; its buy/confirm button is not in the game's code
		Engine.Prefab("_prefabs/_ui/UI_skip_stage", () => Popup<skip_main>("UI_skip_stage", out back).gameObject);

		YesNoPopup<comment_main, comment_btn_yes, comment_btn_exit>("UI_popup_comment", "in_ui_popup_comment_yes", "in_ui_popup_comment_no");
		YesNoPopup<soon_main, soon_btn_yes, soon_btn_update>("UI_popup_soon", "in_ui_popup_soon_btn_ok", "in_ui_popup_soon_btn_update");
		// the Facebook popups remove themselves on Awake
		YesNoPopup<fb_main, fb_btn_yes, fb_btn_exit>("UI_popup_fb", "in_ui_popup_fb_yes", "in_ui_popup_fb_no");
		YesNoPopup<fb_feed_main, fb_feed_btn_yes, fb_feed_btn_exit>("UI_popup_fb_feed", "in_ui_popup_fb__feed_btn_OK", "in_ui_popup_fb__feed_btn_later");
		YesNoPopup<fb_appRequest_main, fb_appRequest_btn_yes, fb_appRequest_btn_exit>("UI_popup_fb_appRequest", "in_ui_popup_fb__appRequest_btn_yes", "in_ui_popup_fb__appRequest_btn_no");
	}

	/// <summary>A popup prefab "_prefabs/_ui/<name>" with its two buttons side by side on its back.</summary>
	static void YesNoPopup<P, Y, N>(string name, string yes, string no) where P : MonoBehaviour where Y : Component where N : Component
	{
		Engine.Prefab("_prefabs/_ui/" + name, () =>
		{
			P popup = Popup<P>(name, out GameObject back);
			Button<Y>(back, yes, -1.2f, -1);
			Button<N>(back, no, 1.2f, -1);
			return popup.gameObject;
		});
	}
}
