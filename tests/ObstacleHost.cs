// Shared setup for the obstacle tests (J33–J49): only the scene objects the obstacle scripts find or read.
using System.Linq;
using UnityEngine;

public static class ObstacleHost
{
	public static GameObject Cam, BirdGo;
	public static AudioSource Sound;
	public static Collider Player;

	/// <summary>Fresh engine: main camera, xMusic (AudioSource, every clip), xStage.me holding its clips (kept
	/// disabled: its Start runs a whole stage), "BirdPlayer" (Bird, BoxCollider, layer "Player").</summary>
	public static void Setup(float camX = 0, float birdX = 0, float birdY = 0)
	{
		Engine.Reset();
		config_main.bEffect = true; xStage.bUnlimitMode = false; xStage.bEasyMode = false;
		Engine.Build(() =>
		{
			Cam = Obj("Main Camera", null, camX); Cam.tag = "MainCamera"; Cam.AddComponent<Camera>();
			Sound = Obj("xMusic").AddComponent<AudioSource>();
			Clips(Sound.gameObject.AddComponent<xMusic>());
			xStage st = Add<xStage>("xStage"); st.enabled = false; Clips(st); xStage.me = st;
			BirdGo = Obj("BirdPlayer", null, birdX, birdY); BirdGo.layer = LayerMask.NameToLayer("Player");
			Player = BirdGo.AddComponent<BoxCollider>(); BirdGo.AddComponent<Bird>();
		});
	}

	static void Clips(Component c)
	{
		foreach (var f in c.GetType().GetFields().Where(f => f.FieldType == typeof(AudioClip)))
			f.SetValue(c, new AudioClip { name = f.Name });
	}

	public static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0)
	{
		var g = new GameObject(name);
		if (parent) g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y, 0);
		return g;
	}

	public static T Add<T>(string name, GameObject parent = null, float x = 0, float y = 0) where T : Component
	{
		return Obj(name, parent, x, y).AddComponent<T>();
	}

	/// <summary>Puts an object at world (x, y).</summary>
	public static void At(GameObject g, float x, float y = 0) { g.transform.position = new Vector3(x, y, 0); }

	/// <summary>A prefab (kept out of the scene) holding one T; build its children inside Engine.Prefab instead.</summary>
	public static T Prefab<T>(string name) where T : Component { return Engine.Prefab(name, () => new GameObject(name)).AddComponent<T>(); }

	public static Vector3 Pos(GameObject g) { return g.transform.position; }
	public static float Z(GameObject g) { return g.transform.eulerAngles.z; }

	/// <summary>True when g stands at world (x, y) within 0.01.</summary>
	public static bool IsAt(GameObject g, float x, float y) { return (Pos(g) - new Vector3(x, y, Pos(g).z)).magnitude < 0.01f; }

	public static T[] All<T>() where T : Component
	{
		return Engine.SceneObjects.Select(g => g.GetComponent<T>()).Where(c => c != null).ToArray();
	}
}
