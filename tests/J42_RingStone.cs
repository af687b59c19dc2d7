/*
 * Checks a ring stone that waits until the bird passes it, then rolls along its move_desc legs
 * with a rolling and a stopping sound, and stays where it stops. Its endless resetData puts it 10
 * ahead of the camera, turned to 270. There it again rolls only after the bird passes.
 */
using UnityEngine;
using Xunit;
using static EffectHost;

public class J42_RingStone
{
	[Fact]
	public void J42_ring_stone_rolls_once_passed_stops_with_a_sound_and_resets_endless()
	{
		Setup();
		Barr_ring_stone s = null;
		Engine.Build(() =>
		{
			s = Obj<unlimit_object, Barr_ring_stone>("ring", 2).GetComponent<Barr_ring_stone>();
			s.move_desc = new[] { new Vector2(1, 0), new Vector2(1, 3) };
		});
		GameObject r = s.gameObject;
		// With the bird at x 1, still behind the stone at x 2, the stone must not move.
		Player.transform.position = new Vector3(1, 0, 0);
		Engine.Step(30);
		Assert.Equal(2f, X(r));                       // waits for the bird to pass
		Player.transform.position = new Vector3(3, 0, 0);
		Engine.RunSeconds(0.6f);
		Assert.True(X(r) > 3 && Y(r) > 0);            // rolls right, then up on the second leg
		Assert.NotEqual(0f, r.transform.eulerAngles.z);
		Assert.True(Played("s_b_ring_stone"));
		Engine.RunSeconds(0.5f);
		Assert.True(Played("s_b_ring_stone_stop"));
		Assert.InRange(X(r), 4f, 4.05f);              // 1 + 1 from x 2
		Assert.InRange(Y(r), 1.1f, 1.3f);
		Engine.Step(20);
		Assert.InRange(X(r), 4f, 4.05f);

		s.resetData(1);                                 // endless: 10 ahead of the camera, rolls 8.8
		// resetData places the stone absolutely, replacing wherever the first run left it.
		Assert.Equal(new Vector3(10, 0, 0), r.transform.position);
		Assert.Equal(270f, r.transform.eulerAngles.z, 2);
		int sounds = Audio.oneShotCount;
		Engine.Step(10);
		Assert.Equal(10f, X(r));
		Player.transform.position = new Vector3(11, 0, 0);
		Engine.RunSeconds(4);
		Assert.InRange(X(r), 18.8f, 19f);
		Assert.Equal(sounds + 1, Audio.oneShotCount);          // heard only within 10.5 of the camera
		Assert.Empty(Engine.Errors);
	}
}
