// Shared setup for the endless tests (J62-J64): the menu opened on saved progress (MenuHost), its endless panel
// shown and unlimit_btn_start clicked, so "Stage" loads the endless run as the player starts it.
using System;
using System.Linq;
using UnityEngine;
using GooglePlayGames;

public static class EndlessHost
{
	public static unlimit_controller Ctl { get { return GameObject.Find("unlimit_controller").GetComponent<unlimit_controller>(); } }
	public static float CamX { get { return Camera.main.transform.position.x; } }
	public static unlimit_object[] Drawn { get { return Engine.SceneObjects.Select(g => g.GetComponent<unlimit_object>()).Where(u => u != null && u.bShow).ToArray(); } }

	/// <summary>Fresh engine, stage statics as after a launch, EvvoniaManager as the launch made it, the menu on
	/// prefs ("key=value ..."), the endless panel and its start button: the run is loaded and waits for a tap.</summary>
	public static void Start(string prefs)
	{
		StageHost.Setup(0, 1);
		MenuHost.Open(prefs);
		new GameObject("EvvoniaManager").AddComponent<EvvoniaManager>();
		unlimit_res_main.bShow = false;
		unlimit_res_main.state = unlimit_res_State._wait;
		unlimit_object.item_counter = 0;
		PlayGamesPlatform.failSignIn = false;
		PlayGamesPlatform.SignOut();
		PlayGamesPlatform.scores.Clear();
		PlayGamesPlatform.leaderboardUIShown = null;
		mode_select_main.setShow();
		Engine.RunSeconds(0.6f);
		MenuHost.Click("set_unlimit_start", 0);
		Engine.RunUntil(() => Application.loadedLevelName == "Stage", 120);
		Engine.Step(3);
	}

	/// <summary>Flies until done, tapping whenever the bird sinks below 0; each runs after every tap or frame.</summary>
	public static void Fly(Func<bool> done, Action each = null)
	{
		for (int i = 0; i < 3000 && !done(); i++, each?.Invoke())
			if (StageHost.Player.transform.position.y < 0 || BirdMove.bHome) Engine.Tap(); else Engine.Step();
	}

	/// <summary>Flies until the bird reaches an uneaten item, and returns it.</summary>
	public static GameObject FlyToItem()
	{
		item_1 it = null;
		Fly(() => (it = Drawn.Select(u => u.GetComponentInChildren<item_1>()).FirstOrDefault(i => i && !i.isEated
			&& i.transform.position.x < StageHost.Player.transform.position.x)) != null);
		return it.gameObject;
	}
}
