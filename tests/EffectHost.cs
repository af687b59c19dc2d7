// Shared setup for the obstacle (J42-J49) and effect (J60) tests: a main camera, xMusic with its
// clips and an AudioSource, and the player bird "BirdPlayer" (Bird, collider on layer "Player").
using System.Linq;
using UnityEngine;

static class EffectHost
{
	public static AudioSource Audio;
	public static GameObject Player, Cam;

	public static void Setup()
	{
		Engine.Reset();
		xMusic.me = null; config_main.bEffect = true; xMusic.vol_effect = 1; xStage.bUnlimitMode = false;
		Engine.Build(() =>
		{
			MakeCam();
			var m = Obj<AudioSource>("xMusic");
			Audio = m.GetComponent<AudioSource>();
			var x = m.AddComponent<xMusic>();
			foreach (var f in typeof(xMusic).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
				f.SetValue(x, new AudioClip { name = f.Name });
			Player = Obj<BoxCollider, Bird>("BirdPlayer");
			Player.layer = LayerMask.NameToLayer("Player");
		});
	}

	public static void MakeCam()
	{
		Cam = Obj<Camera>("Main Camera");
		Cam.tag = "MainCamera";
		Cam.transform.position = new Vector3(0, 0, -10);
	}

	public static GameObject Go(string name, float x = 0, float y = 0, GameObject parent = null)
	{
		var g = new GameObject(name);
		if (parent) g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y, 0);
		return g;
	}
	public static GameObject Obj<S>(string name, float x = 0, float y = 0, GameObject parent = null) where S : Component
	{
		var g = Go(name, x, y, parent);
		g.AddComponent<S>();
		return g;
	}
	public static GameObject Obj<S, T>(string name, float x = 0, float y = 0, GameObject parent = null) where S : Component where T : Component
	{
		var g = Obj<S>(name, x, y, parent);
		g.AddComponent<T>();
		return g;
	}
	// A prefab kept out of the scene, loadable at its path and named after its last part.
	public static GameObject Prefab<S>(string path) where S : Component
	{
		return Engine.Prefab(path, () => Obj<S>(path.Split('/').Last()));
	}
	public static GameObject Prefab<S, T>(string path) where S : Component where T : Component
	{
		return Engine.Prefab(path, () => Obj<S, T>(path.Split('/').Last()));
	}

	public static bool Played(string clip) { return Audio.lastOneShot != null && Audio.lastOneShot.name == clip; }
	public static int Count(string prefix) { return Engine.SceneObjects.Count(g => g.name.StartsWith(prefix)); }
	public static float Y(GameObject g) { return g.transform.position.y; }
	public static float X(GameObject g) { return g.transform.position.x; }
}
