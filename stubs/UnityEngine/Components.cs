// Stand-in for Unity's built-in components and assets (UnityEngine): renderers, sprites, textures, audio, colliders,
// rigidbody, camera. No rendering, sound or physics: each keeps the values the game sets, so they can be read back.
using System;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		public int sortingLayerID { get; set; }
		public string sortingLayerName { get; set; } = "Default";
		public int sortingOrder { get; set; }
		/// <summary>In the main camera's view at the end of the last frame.</summary>
		public bool visible { get; internal set; }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public Vector2 pivot { get; private set; }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture, rect = rect, pivot = pivot }; }
	}

	public class Texture : Object
	{
		public int width { get; set; }
		public int height { get; set; }
	}

	/// <summary>A texture that only holds its pixels (a blank placeholder unless the host fills it).</summary>
	public class Texture2D : Texture
	{
		Color[] pixels;
		public int applyCount { get; private set; }
		public Texture2D(int width, int height)
		{
			this.width = width; this.height = height;
			pixels = new Color[width * height];
		}
		public Color[] GetPixels() { return (Color[])pixels.Clone(); }
		public void SetPixels(Color[] colors) { pixels = (Color[])colors.Clone(); }
		public void Apply() { applyCount++; }
	}

	public class Material : Object
	{
		public Material(string contents) { }
		public bool SetPass(int pass) { return true; }
	}

	/// <summary>A sound asset: a blank placeholder with a length.</summary>
	public class AudioClip : Object
	{
		public float length { get; set; } = 1.0f;
	}

	/// <summary>Plays nothing; keeps its volume, clip, playing state and the last clip played as a one-shot.</summary>
	public class AudioSource : Behaviour
	{
		public float volume { get; set; } = 1.0f;
		public AudioClip clip { get; set; }
		public bool isPlaying { get; private set; }
		public AudioClip lastOneShot { get; private set; }
		public float lastOneShotScale { get; private set; }
		public int oneShotCount { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip, float volumeScale) { lastOneShot = clip; lastOneShotScale = volumeScale; oneShotCount++; }
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = new Vector3(1, 1, 1);
	}

	public class PolygonCollider2D : Component
	{
		public int GetTotalPointCount() { return 0; }
	}

	public class Collision
	{
		public Collision(GameObject gameObject) { this.gameObject = gameObject; }
		public GameObject gameObject { get; private set; }
	}

	/// <summary>No physics engine: a body that is not kinematic moves by its velocity (and gravity) each fixed step.</summary>
	public class Rigidbody : Component
	{
		public bool isKinematic { get; set; }
		public bool useGravity { get; set; } = true;
		public Vector3 velocity { get; set; }
	}

	public class Camera : Behaviour
	{
		/// <summary>Half the view's height in world units; the width follows the screen's aspect.</summary>
		public float orthographicSize { get; set; } = 3.2f;
		static Camera cached;
		public static Camera main
		{
			get
			{
				if (cached && cached.enabled && cached.go.live && cached.go.activeInHierarchy && cached.go.tag == "MainCamera") return cached;
				Camera first = null;
				foreach (GameObject g in Engine.SceneObjects)
				{
					if (!g.activeInHierarchy) continue;
					Camera c = g.GetComponent<Camera>();
					if (c == null || !c.enabled) continue;
					if (g.tag == "MainCamera") return cached = c;
					first ??= c;
				}
				return first;
			}
		}
	}

	public class GUIText : Behaviour
	{
		public string text { get; set; }
	}
}
