using System.Linq;
using UnityEngine;
using Xunit;

public class J04_ImmersiveMode
{
	static int Hides() { return StartHost.Java.Count(c => c == "DRARIRANativeUtil.HideSystemUI()"); }

	[Fact]
	public void J04_focus_hides_the_system_bars_from_sdk_19_when_asked()
	{
		StartHost.Launch(sdk: 19);   // AppStart asks for immersive mode
		StartHost.NativeUtil();
		Engine.Step();               // the phone's first focus
		Assert.Equal(1, Hides());
		Engine.Focus(false);         // to the background
		Assert.Equal(1, Hides());
		Engine.Focus(true);          // back again
		Assert.Equal(2, Hides());
		SelreTix.DRARIRANativeUtil.SetHideSystemUI(false);
		Engine.Focus(true);
		Assert.Equal(2, Hides());

		StartHost.Launch(sdk: 18);   // too old a phone: never hidden
		StartHost.NativeUtil();
		Engine.Step();
		Engine.Focus(true);
		Assert.Equal(0, Hides());
		Assert.Empty(Engine.Errors);
	}
}
