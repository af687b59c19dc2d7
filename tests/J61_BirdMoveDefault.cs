/*
 * Drives BirdMoveDefault on a bare bird with a collider and rigidbody, next to one object on the
 * Key layer and one on the BarrierBase layer. Left alone, the bird sinks and drifts right. A press
 * lifts it once per press, not while held. The key trigger leaves it alone, while the barrier
 * trigger destroys it and reloads Stage, which then shows stage 0-1.
 */
using UnityEngine;
using Xunit;

public class J61_BirdMoveDefault
{
	[Fact]
	public void J61_press_lifts_the_plain_bird_and_a_barrier_reloads_the_stage()
	{
		StageHost.Setup(0, 1);
		GameObject bird = null, key = null, wall = null;
		Engine.Build(() =>
		{
			bird = new GameObject("bird");
			bird.AddComponent<BoxCollider>();
			bird.AddComponent<Rigidbody>();
			bird.AddComponent<BirdMoveDefault>();
			(key = new GameObject("key")).layer = LayerMask.NameToLayer("Key");
			(wall = new GameObject("wall")).layer = LayerMask.NameToLayer("BarrierBase");
			key.AddComponent<BoxCollider>();
			wall.AddComponent<BoxCollider>();
		});
		Engine.Step(10);
		Vector3 p = bird.transform.position;
		// After 10 steps the bird has fallen below 0 and moved past 0.3 on x, consistent with 2
		// units per second over 10/60 s.
		Assert.True(p.y < 0 && p.x > 0.3f);

		// Pressed: it rises; held, no second lift (it slows and sinks); pressed again, it rises again.
		Engine.MouseDown();
		Engine.Step(10);
		Assert.True(bird.transform.position.y > p.y + 0.5f);
		// Worked number: 2 × 10 / 60 ≈ 0.333, so the press changes only y and leaves the x speed
		// as it was.
		Assert.Equal(p.x + 2f * 10 / 60, bird.transform.position.x, 3);
		Engine.Step(30);
		// Held for 30 more steps, velocity has turned downward, showing holding gives no second
		// lift.
		Assert.True(bird.rigidbody.velocity.y < 0);
		Engine.MouseUp();
		Engine.Step();
		Engine.MouseDown();
		Engine.Step();
		// Releasing and pressing again gives a fresh lift above 9 in a single step.
		Assert.True(bird.rigidbody.velocity.y > 9);

		// A key is harmless; a barrier reloads "Stage".
		Engine.Trigger(bird, key.GetComponent<Collider>());
		Engine.Step();
		Assert.True(bird != null);
		Engine.Trigger(bird, wall.GetComponent<Collider>());
		Engine.Step();
		// The comparison with null uses Unity's equality, which is true once the object is
		// destroyed.
		Assert.True(bird == null);
		Assert.Equal("Stage", Application.loadedLevelName);
		Engine.Step();
		// One more step is needed before the reloaded scene holds the stage 0-1 instance.
		Assert.NotNull(GameObject.Find("stage_0_1(Clone)"));
		Assert.Empty(Engine.Errors);
	}
}
