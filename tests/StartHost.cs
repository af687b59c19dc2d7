// Shared setup for the start jobs (J01-J06, J69, J71): the example's scenes and a device, started as the phone does.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

static class StartHost
{
	/// <summary>A fresh engine with the example's scenes, the device's language and SDK version, and AppStart created as Unity does.</summary>
	public static void Launch(string lang = "ko_KR", int sdk = 19)
	{
		Scenes.Setup(lang);
		AndroidJavaObject.answers["GetSDKVersion"] = sdk;
		Debug.logs.Clear();
		Engine.Build(() => new GameObject("AppStart").AddComponent<AppStart>());
	}

	public static void RunTo(string scene) { Assert.True(Engine.RunUntil(() => Application.loadedLevelName == scene, 600)); }

	/// <summary>The Java side's calls, each as "Class.method(args)" without the package.</summary>
	public static List<string> Java
	{
		get { return AndroidJavaObject.calls.Select(c => c.Substring(c.LastIndexOf('.', c.LastIndexOf('.', c.IndexOf('(')) - 1) + 1)).ToList(); }
	}

	/// <summary>The plug-in's message receiver: SelreTix.DRARIRANativeUtil's static constructor makes it once per run,
	/// so after Engine.Reset it is made again here.</summary>
	public static GameObject NativeUtil()
	{
		SelreTix.DRARIRANativeUtil.GetSDKVersion();
		return GameObject.Find("DRARIRANativeUtil") ?? new GameObject("DRARIRANativeUtil").AddComponent<SelreTix.DRARIRANativeUtil>().gameObject;
	}
}
