/*
 * Runs a smash block through one cycle. It rises by move_depth at speed_up and waits wait_time.
 * Then it slams back to its start with a quake of 30, the smash clip and twenty fragments, and
 * rises again. In endless mode resetData puts it back at y 0, where it stays until the camera is
 * near.
 */
using UnityEngine;
using Xunit;
using static EffectHost;

public class J44_Smash
{
	[Fact]
	public void J44_smash_rises_waits_slams_with_quake_sound_and_fragments_and_resets_endless()
	{
		Setup();
		// xStage.me has to point at a stage holding s_barr_smash, since the slam is detected by
		// that clip's name.
		var st = Go("stage").AddComponent<xStage>();    // holds the clip; never started
		st.enabled = false;
		st.s_barr_smash = new AudioClip { name = "smash" };
		xStage.me = st;
		xMaster.nQuake = 0;
		Barr_smash s = null;
		Engine.Build(() =>
		{
			s = Go("smash", 1).AddComponent<Barr_smash>();
			s.speed_up = 10; s.move_depth = 2; s.wait_time = 0.5f;
			s.type_mass = new GameObject[5];
			for (int i = 0; i < 5; i++) s.type_mass[i] = Prefab<tk2dSprite, spr_eff_boomSmash>("mass" + i);
		});
		GameObject g = s.gameObject;
		Engine.RunSeconds(0.25f);
		Assert.Equal(2f, Y(g));                         // up by move_depth, then waits
		Engine.RunSeconds(0.4f);
		Assert.Equal(2f, Y(g), 1);
		Assert.Equal(0, Audio.oneShotCount);
		Assert.True(Engine.RunUntil(() => Played("smash"), 120));
		Assert.Equal(0f, Y(g));                         // slammed down
		Assert.Equal(30f, xMaster.nQuake);
		Engine.Step(30);
		// Count matches names containing mass, so all twenty pieces come from the five type_mass
		// prefabs.
		Assert.Equal(20, Count("mass"));
		Engine.RunSeconds(0.5f);
		Assert.True(Y(g) > 0);                          // rising again

		xStage.bUnlimitMode = true;                     // endless: waits until near the camera
		g.transform.position = new Vector3(10, 5, 0);
		s.resetData();
		Engine.Step(10);
		Assert.Equal(new Vector3(10, 0, 0), g.transform.position);
		Cam.transform.position = new Vector3(6, 0, -10);
		Engine.Step(5);
		Assert.True(Y(g) > 0);
		Assert.Empty(Engine.Errors);
	}
}
