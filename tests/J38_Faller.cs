using UnityEngine;
using Xunit;
using static ObstacleHost;

public class J38_Faller
{
	[Fact]
	public void J38_faller_shakes_drops_on_the_bird_lands_tilted_and_resets()
	{
		Setup();
		Barr_faller f = null; GameObject ground = null;
		Engine.Build(() =>
		{
			f = Add<Barr_faller>("faller", null, 5, 2);
			f.gameObject.AddComponent<Rigidbody>().useGravity = false;   // falls at the speed it is given
			f.gameObject.AddComponent<unlimit_object>();
			ground = Obj("ground"); ground.layer = LayerMask.NameToLayer("BarrierBase");
		});
		GameObject g = f.gameObject;
		Engine.Step();
		Assert.True(Pos(g).x < 5 && Pos(g).y == 2);   // shakes while it waits
		Engine.Step(20);
		Assert.InRange(Pos(g).x, 4.9f, 5.1f);
		Assert.Equal(2, Pos(g).y);
		At(BirdGo, 4); Engine.Step(7);                // bird within distance: drops
		Assert.Equal(1, Pos(g).y, 2);
		g.SendMessage("OnCollisionEnter", new Collision(BirdGo)); Engine.Step(); // not the ground
		Assert.True(Pos(g).y < .9f);
		g.SendMessage("OnCollisionEnter", new Collision(ground));
		Assert.Same(xStage.me.s_barr_fall_big, Sound.lastOneShot);
		float y = Pos(g).y; Engine.Step(30);          // stops and tips over to resultAngle
		Assert.Equal(y, Pos(g).y);
		Assert.InRange(Z(g), 12, 14.1f);
		At(BirdGo, 9); f.resetData(1, 3, true);       // endless: 10 ahead of the camera, standing still
		Assert.True(f.rigidbody.isKinematic && IsAt(g, 10, 1) && Z(g) == 0);
		Engine.Step(20);
		Assert.True(IsAt(g, 10, 1));
		f.resetData(-1, 3, false); Engine.Step(5);    // moving kind: drops on the bird
		Assert.True(Pos(g).y < -1.5f);
		Assert.Empty(Engine.Errors);
	}
}
