using UnityEngine;
using Xunit;
using static EffectHost;

public class J49_GroundTopChanger
{
	[Fact]
	public void J49_ground_top_changer_removes_itself_when_the_player_enters()
	{
		Setup();
		GameObject g = null, coin = null;
		Engine.Build(() =>
		{
			Go("background");
			g = Obj<BoxCollider, GroundTopChanger>("changer");
			coin = Obj<BoxCollider>("coin");
		});
		Engine.Trigger(g, coin.GetComponent<Collider>());
		Engine.Step();
		Assert.True(g);                                 // not the player: stays
		Engine.Trigger(g, Player.GetComponent<Collider>());
		Engine.Step();
		Assert.False(g);
		Assert.Empty(Engine.Errors);
	}
}
