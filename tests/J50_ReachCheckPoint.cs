using System.Linq;
using UnityEngine;
using Xunit;
using static StageHost;

public class J50_ReachCheckPoint
{
	static int Auras(int kind) { return Engine.SceneObjects.Count(g => g.name == "spr_obj_cp_aura_" + kind + "(Clone)"); }

	[Fact]
	public void J50_bought_checkpoint_saves_position_plays_sound_and_perches_until_tap()
	{
		Setup(0, 3, r => Scenes.AddCheckPoint(r, 1, -2, -1));
		PlayerPrefs.SetInt("cp00031", 1);
		xStage.nRetryCount = 4;
		Load();
		// Bought but not reached: lock icon away, no buy prompt, the "not checked" auras rise.
		Assert.True(GameObject.Find("cp_lock_icon(Clone)").transform.position.y > 50);
		Assert.Null(GameObject.Find("cp_buy_title"));
		Engine.Step(60);
		Assert.True(Auras(1) > 0 && Auras(2) > 0);

		// Met from below it is ignored.
		Engine.Tap();
		Engine.RunUntil(() => Player.transform.position.y < -2, 120);
		GameObject cp = GameObject.Find("cp_collider1");
		Touch(cp);
		Assert.Equal((bState.State_PUSH, 0), (BirdMove.state, xStage.cur_checked_cp));

		// Landed on from above: checked, camera and perch saved, s_cp_check, the bird perches upright.
		FlyTo(-2);
		item_1.count = 12;
		Touch(cp);
		Vector3 perch = GameObject.Find("spr_obj_cp1").transform.position;
		Assert.Equal((bState.State_WAIT, 1, 0, 12), (BirdMove.state, xStage.cur_checked_cp, xStage.nRetryCount, item_1.count_retry_prev));
		Assert.True(BirdMove.bHome && MoveCamera.bStopped);
		Assert.Equal((Cam.position.x, Cam.position.y), (PlayerPrefs.GetFloat("cpcx", 0), PlayerPrefs.GetFloat("cpcy", 0)));
		Assert.Equal((perch.x, perch.y), (PlayerPrefs.GetFloat("cpbx", 0), PlayerPrefs.GetFloat("cpby", 0)));
		Assert.Equal("s_cp_check", LastSound.name);
		Assert.Equal("ani_bird_wp", Player.GetComponent<tk2dSpriteAnimator>().CurrentClipName);
		Assert.Equal(0f, Player.transform.eulerAngles.z);

		// Perched: bird and camera rest; the "checked" auras replace the first kind.
		Vector3 bird = Player.transform.position, cam = Cam.position;
		Engine.Step(90);
		Assert.Equal((bird, cam), (Player.transform.position, Cam.position));
		Assert.True(Auras(1) == 0 && Auras(2) > 0);

		// The next tap flies on.
		Engine.Tap();
		Engine.Step(10);
		Assert.False(BirdMove.bHome);
		Assert.True(Player.transform.position.x > bird.x && Cam.position.x > cam.x);
		Assert.Empty(Engine.Errors);
	}
}
