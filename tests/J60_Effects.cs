/*
 * Builds bare effect objects under EffectHost and checks that each moves, scales, fades, spawns
 * children and destroys itself on the frames and timings shown. Each of the four sections calls
 * Setup afresh, so objects and flags from one section don't carry into the next. Objects are
 * created inside Engine.Build, captured in outer locals and then driven with Engine.Step or
 * RunSeconds. Removal is checked through Unity's object-to-bool conversion, which is false once an
 * object is destroyed. Counts use name prefixes over Engine.SceneObjects.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static EffectHost;

public class J60_Effects
{
	/// <summary>
	/// Objects with a tk2dSprite are read through xMaster.GetAlpha and all others through
	/// GetAlphaDirect, so one helper serves both sprite kinds. A missing component converts to
	/// false.
	/// </summary>
	static float A(GameObject g) => g.GetComponent<tk2dSprite>() ? xMaster.GetAlpha(g) : xMaster.GetAlphaDirect(g);
	/// <summary>
	/// Local y within the parent, used for the lock icon's child so the bob is measured apart from
	/// where the whole icon was placed.
	/// </summary>
	static float Ly(GameObject g) => g.transform.localPosition.y;

	[Fact]
	public void J60_effects_move_fade_spawn_and_remove_themselves_as_coded()
	{
		// Sprites that fly, fade and go: lightning, crash star, UI stars, fragment, fade-in, arrow.
		Setup();
		// Declared outside the Build lambda so the lambda can assign them and the asserts after it
		// can read them.
		GameObject lt = null, boom = null, star = null, star2 = null, frag = null, fade = null, arrow = null, other = null;
		Engine.Build(() =>
		{
			lt = Obj<tk2dSprite, spr_eff_lightning>("lt", 5, 5);
			boom = Obj<tk2dSprite, eff_boom_star>("boom", 3);
			star = Obj<tk2dSprite, spr_ui_star>("star");
			star.GetComponent<spr_ui_star>().MoveDirect = 1;
			star2 = Obj<SpriteRenderer, spr_ui_star>("star2");
			frag = Go("frag").AddComponent<spr_eff_boomSmash>().gameObject;
			fade = Obj<tk2dSprite, spr_eff_fade>("fade");
			arrow = Go("arrow");
			arrow.transform.Rotate(0, 0, 90);
			arrow.AddComponent<spr_obj_arrow>();
			other = Obj<BoxCollider>("other");
		});
		// Cleared first, so the null check below proves the non-player trigger set nothing rather
		// than seeing a value left over.
		BirdMove.crashObj = null;
		Engine.Trigger(boom, other.GetComponent<Collider>());
		Assert.Null(BirdMove.crashObj);                 // only the player crashes into it
		Engine.Trigger(boom, Player.GetComponent<Collider>());
		Assert.Equal(boom, BirdMove.crashObj);
		Engine.Step(15);
		// The lightning was created at (5, 5) but sits at the origin after 15 steps.
		Assert.Equal(new Vector3(0, 0, 0), lt.transform.position);   // pinned to the camera
		Assert.Equal(0f, A(lt));
		Assert.True(boom.transform.localScale.x > 1);
		// The star given MoveDirect = 1 moves on both axes and turns. The SpriteRenderer star only
		// rises, its x staying exactly 0.
		Assert.True(X(star) > 0 && Y(star) > 0 && X(star2) == 0 && Y(star2) > 0);
		Assert.NotEqual(0f, star.transform.eulerAngles.z);
		Assert.Equal(0.5f, A(fade), 2);
		Assert.True(Y(arrow) > 0);
		// After the 90 degree turn about z, the arrow's travel shows up as rising y, with x held
		// at 0 to three places.
		Assert.Equal(0f, X(arrow), 3);
		Assert.NotEqual(Vector3.zero, frag.transform.position);
		Engine.Step(10);
		// By step 25, lightning and crash star have destroyed themselves. Stars and the fragment
		// last into the two-second run below.
		Assert.False(lt); Assert.False(boom);
		Engine.RunSeconds(2);
		Assert.False(star); Assert.False(star2); Assert.False(frag);
		Assert.True(fade && arrow);                     // these stay

		// Spawners around the bird: feathers, crash stars, bolts, and an item flying to the top.
		Setup();
		xEffect_boom_star xb = null;
		GameObject im = null;
		// Cleared before Build, so the boom spawner's first spawn runs with no hitter and must
		// create no stars.
		Bird.hitter = null;
		Engine.Build(() =>
		{
			var pf = Go("pf").AddComponent<ParticleFeather>();
			pf.feather1 = Prefab<tk2dSprite, spr_eff_feather>("feather");
			pf.maxCount = 3;
			xb = Go("xb").AddComponent<xEffect_boom_star>();
			xb.boom1 = Prefab<tk2dSprite>("boomA");
			xb.boom2 = Prefab<tk2dSprite>("boomB");
			var bb = Go("bb").AddComponent<xEffect_bird_bolt>();
			bb.bolt1 = Prefab<tk2dSprite>("bolt1");
			bb.bolt2 = Prefab<tk2dSprite>("bolt2");
			bb.bolt3 = Prefab<tk2dSprite>("bolt3");
			im = Obj<SpriteRenderer, item_mover>("item", 2, -1);
		});
		Assert.Equal(0, Count("boom"));                 // no hitter: no stars
		Assert.Equal(1, Count("bolt"));
		foreach (var g in Engine.SceneObjects)
			if (g.name.StartsWith("bolt")) Assert.Equal(0.2f, g.transform.position.magnitude, 3);
		Bird.hitter = Player;
		// Toggling the object off and on makes it spawn again, now with the player as hitter. The
		// new 2 to 4 stars each sit 0.4 from the origin.
		xb.gameObject.SetActive(false);
		xb.gameObject.SetActive(true);
		Assert.InRange(Count("boom"), 2, 4);
		foreach (var g in Engine.SceneObjects)
			if (g.name.StartsWith("boom")) Assert.Equal(0.4f, g.transform.position.magnitude, 3);
		Engine.Step();
		Assert.Equal(0, Y(Player), 3);                  // the feathers leave the bird where it is
		// Three feathers, matching maxCount, all start at (0.5, -0.7, 0).
		Assert.Equal(3, Count("feather"));
		foreach (var g in Engine.SceneObjects)
			if (g.name.StartsWith("feather")) Assert.Equal(new Vector3(0.5f, -0.7f, 0), g.transform.position);
		Engine.RunSeconds(0.25f);
		Assert.Equal(0, Count("boom"));
		// After 0.25 s the stars are gone and the spawner has switched itself off.
		Assert.False(xb.gameObject.activeSelf);
		xb.gameObject.SetActive(true);                  // shown again: its new stars last
		Engine.Step();
		Assert.InRange(Count("boom"), 2, 4);
		// Single also asserts that exactly one bolt exists at this point.
		GameObject bolt = Engine.SceneObjects.Single(g => g.name.StartsWith("bolt"));
		Engine.Step();
		Assert.True(bolt && bolt.transform.localScale.x < 1);   // the next bolt grows in and lasts
		Engine.RunSeconds(0.75f);
		// The item created at (2, -1) reaches (0, 2.8, -10) after 0.75 s, already shrunk and
		// faded, and is destroyed within 0.6 s more.
		Assert.Equal(new Vector3(0, 2.8f, -10), im.transform.position);
		Assert.True(im.transform.localScale.x < 1 && A(im) < 1);
		Engine.RunSeconds(0.6f);
		Assert.False(im);
		Engine.RunSeconds(4);
		foreach (var g in Engine.SceneObjects)
			if (g.name.StartsWith("feather")) Assert.True(Y(g) < -3 && g.transform.eulerAngles != Vector3.zero);

		// Overlays: the backdrop, the twinkle star, the fade that starts a stage.
		Setup();
		// Registered under these resource paths so the static create, start and _setFade calls
		// below find them.
		Prefab<SpriteRenderer, backTrans>("_prefabs/_eff/backTrans");
		Prefab<SpriteRenderer, shop_ad_eff>("_prefabs/_eff/eff_twinkle_star");
		Prefab<tk2dSprite, eff_fade>("_prefabs/_eff_base/eff_fade_obj");
		// The Stage scene must be registered for the fade to load it. Moving the camera to (3, 1)
		// shows the overlays follow it: the backdrop takes the camera's x and y with z 0.
		Engine.RegisterScene("Stage", MakeCam);
		Cam.transform.position = new Vector3(3, 1, -10);
		backTrans.create(7);
		var bt = GameObject.Find("backTrans(Clone)");
		Assert.Equal(new Vector3(3, 1, 0), bt.transform.position);
		Assert.Equal(7, bt.GetComponent<SpriteRenderer>().sortingOrder);
		GameObject tw = shop_ad_eff.start(new Vector3(1, 1, 0), 0.5f, 0.2f);
		Vector3 p0 = tw.transform.position;
		Engine.Step();
		// The backdrop starts near transparent and reaches 0.5 about 0.6 s later.
		Assert.InRange(A(bt), 0.001f, 0.1f);
		Engine.RunSeconds(0.3f);
		Assert.InRange(tw.transform.localScale.x, 0.1f, 0.9f);
		// Twinkle alpha tracks its scale: at scale 0.5 the alpha is 0.4.
		Assert.Equal(0.8f * tw.transform.localScale.x, A(tw), 3);
		Assert.True(Engine.RunUntil(() => A(tw) == 0, 60));   // twinkled out: to a new spot
		Assert.NotEqual(p0, tw.transform.position);
		foreach (Vector3 p in new[] { p0, tw.transform.position })
			Assert.InRange(Vector3.Distance(p, new Vector3(1, 1, 0)), 0, 0.5f);
		Engine.RunSeconds(0.3f);
		Assert.Equal(0.5f, A(bt));
		shop_ad_eff.stop(tw);
		Engine.Step();
		Assert.False(tw);

		xStage.cur_chapter = 2;
		mode_main.nCurrentPlayedStageIndex = 3;
		// The fade is parented to the camera at (3, 1, 1) and starts from alpha 0. When it
		// finishes, Stage is loaded and chapter 2, stage 3 are stored in PlayerPrefs.
		eff_fade._setFade(true, null, 1);
		var ov = GameObject.Find("eff_fade_obj(Clone)");
		Assert.Equal(Cam.transform, ov.transform.parent);
		Assert.Equal(new Vector3(3, 1, 1), ov.transform.position);
		Assert.InRange(A(ov), 0, 0.05f);                // from 0, fading in
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "Stage", 40));
		Assert.Equal(2, PlayerPrefs.GetInt("chapter"));
		Assert.Equal(3, PlayerPrefs.GetInt("stage"));
		eff_fade._setFade(false, null);
		// The fade-out overlay starts at alpha 1 and is destroyed within 0.6 s.
		Assert.InRange(A(GameObject.Find("eff_fade_obj(Clone)")), 0.95f, 1);   // from 1, fading out
		Engine.RunSeconds(0.6f);
		Assert.Null(GameObject.Find("eff_fade_obj(Clone)"));

		// A bought checkpoint: lock icon, auras rising and popping; the tutorial shadow loop.
		Setup();
		xStage.cur_chapter = 1; xStage.cur_stage = 5; xStage.cur_checked_cp = 0;
		// The asserts below treat the checkpoint as bought once this preference is 1.
		PlayerPrefs.SetInt("cp01051", 1);
		// Factory for the lock icon: a parent holding one icon sprite child, which is the child
		// whose bob Ly measures.
		Engine.Prefab("_prefabs/_cp/cp_lock_icon", () =>
		{
			var g = Go("cp_lock_icon");
			Obj<tk2dSprite, cp_lock_icon>("icon", 0, 0, g);
			return g;
		});
		CheckPoint cp = null;
		tuto_cp_shadow tu = null;
		Engine.Build(() =>
		{
			cp = Go("CheckPoint1", 4, 1).AddComponent<CheckPoint>();
			cp.cp_buy_title = Obj<tk2dSprite>("title", 0, 1, cp.gameObject);
			cp.cp_buy_arrow = Obj<tk2dSprite>("buy_arrow", 0, 1, cp.gameObject);
			cp.cp_collider = Go("cp_collider1", 0, 0, cp.gameObject);
			cp.type_eff_no_check1 = Prefab<tk2dSprite, spr_obj_cp_aura_1>("aura1");
			// The second no-check aura and the checked aura share one prefab.
			cp.type_eff_no_check2 = cp.type_eff_check = Prefab<tk2dSprite, spr_obj_cp_aura_2>("aura2");
			tu = Go("tuto", -2).AddComponent<tuto_cp_shadow>();
			tu.arrow = Obj<SpriteRenderer>("t_arrow", 0, 0, tu.gameObject);
			tu.bird = Obj<SpriteRenderer>("t_bird", 0, -1, tu.gameObject);
		});
		Engine.Step();
		var lk = GameObject.Find("cp_lock_icon(Clone)");
		// In the bought state, the icon is moved to (5.6, 101.8, 0) and the buy title is hidden.
		Assert.Equal(new Vector3(5.6f, 101.8f, 0), lk.transform.position);   // bought: moved away
		Assert.False(cp.cp_buy_title.activeSelf);
		GameObject a2 = cp.GetComponentInChildren<spr_obj_cp_aura_2>().gameObject;
		Assert.Equal(new Vector3(-2.5f, 0.5f, 0), tu.arrow.transform.position);
		Assert.InRange(A(tu.arrow), 0, 0.1f);           // fading in from 0
		Engine.RunSeconds(0.4f);
		GameObject a1 = cp.GetComponentInChildren<spr_obj_cp_aura_1>().gameObject;
		// At 0.4 s the first aura is partway through growing on y while the second has risen above
		// y = 1.
		Assert.InRange(a1.transform.localScale.y, 0.01f, 0.99f);
		Assert.True(A(a1) > 0 && A(a2) > 0 && Y(a2) > 1);
		float icon = Ly(lk.transform.GetChild(0).gameObject);
		Assert.InRange(icon, -0.1f, 0.1f);
		Assert.InRange(A(tu.arrow), 0.01f, 0.99f);
		Engine.Step();
		Assert.NotEqual(icon, Ly(lk.transform.GetChild(0).gameObject));      // bobs
		Engine.RunSeconds(1.2f);
		// The first aura is gone by 1.6 s while the second remains.
		Assert.False(a1); Assert.True(a2);
		Assert.InRange(X(tu.arrow), -2.2f, -2.1f);      // slid along its curves
		Assert.InRange(X(tu.bird), -2.05f, -2f);
		Assert.True(Engine.RunUntil(() => A(tu.arrow) == 0, 30));         // faded out, then reset
		// Once the arrow has faded to 0, it returns to its starting point, so the loop repeats.
		Assert.Equal(new Vector3(-2.5f, 0.5f, 0), tu.arrow.transform.position);
		Engine.RunSeconds(0.4f);
		Assert.False(a2);
		// The old second aura is gone, yet another one is present, so the auras keep coming.
		Assert.True(cp.GetComponentInChildren<spr_obj_cp_aura_2>());       // still coming
		Assert.Empty(Engine.Errors);
	}
}
