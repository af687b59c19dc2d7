/*
 * Checks that Escape leaves Title in place for 120 frames, and that one tap loads Main straight
 * away.
 */
using UnityEngine;
using Xunit;

public class J02_TitleToMenu
{
	[Fact]
	public void J02_a_tap_on_the_title_loads_the_menu()
	{
		StartHost.Launch();
		StartHost.RunTo("Title");
		Engine.KeyDown(KeyCode.Escape);   // no tap, no menu
		Engine.Step(120);
		Assert.Equal("Title", Application.loadedLevelName);

		Engine.Tap();
		Assert.Equal("Main", Application.loadedLevelName);
		Assert.Empty(Engine.Errors);
	}
}
