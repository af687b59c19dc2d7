using System.Linq;
using UnityEngine;
using Xunit;

public class J04_ImmersiveMode
{
	static int Hides() { return StartHost.Java.Count(c => c == "DRARIRANativeUtil.HideSystemUI()"); }

	[Fact]
	public void J04_focus_hides_the_system_bars_from_sdk_19()
	{
		StartHost.Launch(sdk: 19);   // AppStart asks for immersive mode
		GameObject util = StartHost.NativeUtil();
		util.SendMessage("OnApplicationFocus", false);
		Assert.Equal(0, Hides());
		util.SendMessage("OnApplicationFocus", true);
		Assert.Equal(1, Hides());

		StartHost.Launch(sdk: 18);   // too old a phone: never hidden
		StartHost.NativeUtil().SendMessage("OnApplicationFocus", true);
		Assert.Equal(0, Hides());
		Assert.Empty(Engine.Errors);
	}
}
