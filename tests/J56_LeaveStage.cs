using UnityEngine;
using Xunit;
using static StageHost;
using static Stage2Host;

public class J56_LeaveStage
{
	[Fact]
	public void J56_stop_asks_to_leave_no_stays_yes_goes_to_the_menu_the_button_hides_in_flight()
	{
		Play(0, 1, r => Scenes.AddBarrier(r, "wall", "Untagged", 0, 0));
		GameObject stop = G("in_ui_stop_btn"), yes = G("stop_btn_yes");
		// Perched: stop asks; while it asks a tap does not take off; no closes it.
		Tap("in_ui_stop_btn", 1);
		Assert.True(stop_main.bShow && Engine.Hittable(yes));
		Engine.Tap();
		Assert.True(BirdMove.bHome);
		Tap("stop_btn_no");
		Assert.False(stop_main.bShow || Engine.Hittable(yes));
		Assert.Equal("Stage", Application.loadedLevelName);

		// A flap slides the button away, a hit brings it back.
		Engine.Tap();
		Engine.Step(30);
		Assert.False(BirdMove.bHome || Engine.Hittable(stop));
		Touch(G("wall"));
		Engine.Step(30);
		Assert.True(Engine.Hittable(stop));

		// Yes: the leaving sound, then the menu.
		Tap("in_ui_stop_btn", 1);
		Tap("stop_btn_yes", 0.2f);
		Assert.Equal(("s_goto_main", "Stage"), (LastSound.name, Application.loadedLevelName));
		Engine.RunSeconds(0.5f);
		Assert.Equal("Main", Application.loadedLevelName);
		Assert.Empty(Engine.Errors);
	}
}
