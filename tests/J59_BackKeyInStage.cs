using UnityEngine;
using Xunit;
using static StageHost;
using static Stage2Host;

public class J59_BackKeyInStage
{
	static void Back(float seconds = 2.5f)
	{
		Engine.KeyDown(KeyCode.Escape);
		Engine.RunSeconds(seconds);
	}

	[Fact]
	public void J59_back_closes_the_top_popup_shop_complete_checkpoint_else_toggles_stop()
	{
		Setup(0, 1, r => Scenes.AddCheckPoint(r, 1, 0, -1));
		ViaMenu();
		// Nothing open: Back opens the stop popup, and again closes it.
		Back(1);
		Assert.True(stop_main.bShow && Engine.Hittable(G("stop_btn_yes")));
		Back(1.5f);
		Assert.False(stop_main.bShow);

		// Paused, Back does nothing.
		Engine.Tap();
		Engine.Step(30);
		Engine.Click(G("in_ui_pause_btn"));
		Assert.True(xStage.bPause);
		Back(1);
		Assert.Equal((stop_State._wait, false), (stop_main.state, stop_main.bShow));
		Engine.Click(G("pause_play_btn"));

		// On the checkpoint without coins: the shop over its popup closes first; then the purchase complete popup.
		FlyTo(0);
		Touch(G("cp_collider1"));
		Tap("in_ui_cp_btn_unlock");
		Back();
		Assert.False(shop_main.bShow || G("UI_shop(Clone)"));
		Assert.True(cp_main.bShow);
		Tap("in_ui_cp_btn_unlock");
		PaidTap();
		Assert.True(complete_main.bShow);
		Back();
		Assert.False(complete_main.bShow || G("UI_popup_purchase_complete(Clone)"));
		Assert.Equal(30, xStage.getCoin());

		// Then the checkpoint popup, unbought; the bird waits for a tap.
		Back();
		Assert.False(cp_main.bShow || Engine.Hittable(G("in_ui_cp_btn_unlock")));
		Assert.Equal((bState.State_WAIT, 0), (BirdMove.state, PlayerPrefs.GetInt("cp00011")));
		Assert.Empty(Engine.Errors);
	}
}
