using UnityEngine;
using Xunit;
using static StageHost;
using static Stage2Host;

public class J54_PickBirdOnDeath
{
	static float Sign(int bird, int sign) { return G("cost_" + bird).transform.GetChild(sign).localScale.x; }
	static tk2dSpriteAnimator Anim(int bird) { return G("select_bird_spr" + bird).GetComponent<tk2dSpriteAnimator>(); }

	[Fact]
	public void J54_death_screen_shows_birds_with_prices_and_a_tap_picks_the_next_bird()
	{
		Setup(1, 1, r => Scenes.AddBarrier(r, "wall", "Untagged", 0, 0));
		PlayerPrefs.SetInt("isMyBird2", 1);
		PlayerPrefs.SetInt("coin", 5);
		ViaMenu();
		Engine.Tap();
		Touch(G("wall"));
		// Out of reach until the choice has dropped in over the dead screen.
		Assert.False(Engine.Hittable(G("select_btn_sel_char0")));
		Engine.RunUntil(() => select_main.bShow, 600);
		Assert.True(G("select_fade").GetComponent<SpriteRenderer>().color.a > 0.9f);
		Assert.Equal(Cam.position.y, G("select_back").transform.position.y);

		// Prices (0 cost, 1 free): the trial big bird costs, the free bird and the owned small bird are free;
		// the trial bird wears its trial look; the current bird moves.
		Assert.Equal((1f, 0f, 0f, 1f, 0f, 1f), (Sign(0, 0), Sign(0, 1), Sign(1, 0), Sign(1, 1), Sign(2, 0), Sign(2, 1)));
		Assert.Equal(("ani_bird_big_free", "ani_bird_small"), (Anim(0).Library.name, Anim(2).Library.name));
		Assert.True(Anim(1).Playing);

		// A tap picks: the capture ring moves over it, it moves and calls, the one before stops.
		Tap("select_btn_sel_char0", 0.2f);
		Assert.Equal((0, true, false), (select_character.main_bird, Anim(0).Playing, Anim(1).Playing));
		Assert.Equal(G("select_btn_sel_char0").transform.position.x, G("select_capture").transform.position.x);
		Assert.Same(mode_main.me.s_bird1, LastSound);
		Tap("select_btn_sel_char2", 0.2f);
		Assert.Equal((2, false, true), (select_character.main_bird, Anim(0).Playing, Anim(2).Playing));
		Assert.Same(mode_main.me.s_bird3, LastSound);

		// The retry flies the picked bird (owned: free).
		Tap("in_ui_die_btn_retry", 0.2f);
		Assert.Equal("ani_bird_small", Player.GetComponent<tk2dSpriteAnimator>().Library.name);
		Assert.True(Bird.bMagneticBird);
		Assert.Equal(5, xStage.coin);
		Assert.Empty(Engine.Errors);
	}
}
