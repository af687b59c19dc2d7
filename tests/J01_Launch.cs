/*
 * Launches the app and follows it through both logo levels to Title, checking each level's load
 * time against a narrow range, the frame rate, the chosen language, that the native Initialize
 * call is made only once, and that no engine errors are logged.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class J01_Launch
{
	[Fact]
	public void J01_AppStart_runs_both_logos_into_the_title()
	{
		StartHost.Launch();
		var at = new Dictionary<string, float>();
		// Stores the game time at which each level loaded, keyed by level name.
		Engine.SceneLoaded += level => at[level] = Time.time;
		Assert.Equal(60, Application.targetFrameRate);

		StartHost.RunTo("Logo");
		Assert.InRange(at["EvvoniaLogo"], 0.09f, 0.12f);
		Assert.InRange(at["Logo"] - at["EvvoniaLogo"], 0.5f, 0.54f);
		Assert.Contains("EvvoniaUnity.Initialize()", StartHost.Java);
		GameObject gamma = GameObject.Find("mGamma"), nimble = Engine.SceneObjects.First(g => g.name == "mNimble");
		Assert.True(gamma.activeSelf && !nimble.activeSelf);
		// A single frame after Logo loads, the two logo objects swap which one is active.
		Engine.Step();
		Assert.True(!gamma.activeSelf && nimble.activeSelf);
		Assert.Equal("kr", xMaster.strLang);
		Assert.Contains("billingSupportedEvent", Debug.logs);   // billing started once at launch

		StartHost.RunTo("Title");
		Assert.Contains(Engine.SceneObjects, g => g.GetComponent<EvvoniaManager>() != null);
		Assert.Equal(1, AndroidJavaObject.calls.Count(c => c.EndsWith("EvvoniaUnity.Initialize()")));
		Assert.Empty(Engine.Errors);
	}
}
