/*
 * Checks that a trigger under the stage root changes background.me.ground_top from -2 to its
 * NewGroundTop and destroys itself. This happens only when the player touches it. The stage
 * manager's collider leaves both as they were.
 */
using UnityEngine;
using Xunit;
using static StageHost;

public class J49_GroundTopChanger
{
	[Fact]
	public void J49_ground_top_changer_hands_the_new_top_on_and_removes_itself_when_the_player_enters()
	{
		Play(0, 1, r =>
		{
			var c = new GameObject("changer");
			c.transform.parent = r.transform;
			c.AddComponent<BoxCollider>().isTrigger = true;
			c.AddComponent<GroundTopChanger>().NewGroundTop = -1.5f;
		});
		GameObject g = GameObject.Find("changer");
		Engine.Trigger(g, GameObject.Find("_StageManager").GetComponent<Collider>());
		Engine.Step();
		Assert.True(g);                                 // not the player: stays
		Assert.Equal(-2, background.me.ground_top);
		Touch(g);
		Engine.Step();
		Assert.False(g);
		Assert.Equal(-1.5f, background.me.ground_top);
		Assert.Empty(Engine.Errors);
	}
}
