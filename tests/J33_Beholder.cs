using UnityEngine;
using Xunit;
using static ObstacleHost;

public class J33_Beholder
{
	[Fact]
	public void J33_beholder_dodges_and_faces_the_bird_then_returns_and_moves_on()
	{
		Setup(0, 5, 1);
		Barr_beholder b = null;
		Engine.Build(() => b = Add<Barr_beholder>("beholder", null, 5));
		GameObject g = b.gameObject;
		Engine.Step(2);                               // camera near: wakes, slips away from the bird above, looks at it
		Assert.True(Pos(g).y < 0);
		Assert.InRange(Z(g), 89, 91);
		float y = Pos(g).y;
		At(BirdGo, 5, y + 3); Engine.Step(5);         // 3 away: out of reach in normal mode
		Assert.Equal(y, Pos(g).y);
		xStage.bEasyMode = true; Engine.Step(5);      // easy mode keeps a wider berth
		Assert.True(Pos(g).y < y);
		At(Cam, 10); Engine.Step(40);                 // camera passed: back home, level
		Assert.True(IsAt(g, 5, 0));
		Assert.Equal(0, Z(g), 3);
		At(Cam, 14); Engine.Step(70);                 // endless reuse: 15 further on, asleep
		Assert.True(IsAt(g, 20, 0));
		At(BirdGo, 20, 1); Engine.Step(3);
		Assert.Equal(0, Z(g), 3);
		At(Cam, 15); Engine.Step(2);
		Assert.InRange(Z(g), 89, 91);
		Assert.Empty(Engine.Errors);
	}
}
