// Builder for the scene(s) "EvvoniaLogo", "Logo" and "Title".
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
	static void RegisterLaunch()
	{
		Engine.RegisterScene("EvvoniaLogo", () =>
		{
			new GameObject("EvvoniaManager").AddComponent<EvvoniaManager>();
			new GameObject("SplashEvvonia").AddComponent<SplashEvvonia>();
			new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
			new GameObject("IconFarmvill").AddComponent<BoxCollider>().gameObject.AddComponent<IconFarmvill>();	// a tap logs in to Evvonia
		});
		Engine.RegisterScene("Logo", () =>
		{
			SplashLogo logo = new GameObject("SplashLogo").AddComponent<SplashLogo>();
			SetField(logo, "mGamma", new GameObject("mGamma"));
			SetField(logo, "mNimble", new GameObject("mNimble"));
		});
		Engine.RegisterScene("Title", () =>
		{
			new GameObject("bgmTitle").AddComponent<AudioSource>();
			new GameObject("title_main").AddComponent<title_main>();
		});
	}

	/// <summary>Sets a [SerializeField] private field as the editor would.</summary>
	static void SetField(Object target, string field, object value)
	{
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
	}
}
