// Stand-in for Unity's static services (UnityEngine): Time, Input, Application, Screen, PlayerPrefs, Resources, Debug,
// LayerMask, GL, Handheld, and the phone's Java side (AndroidJavaClass/AndroidJavaObject) – this machine has no phone,
// so calls with no result do nothing and calls with a result answer what the host set for that method name.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		internal static float deltaTimeValue;
		public static float timeScale { get; set; } = 1.0f;
		public static float deltaTime { get { return deltaTimeValue; } }
		/// <summary>
		/// Unity smooths deltaTime over recent frames, but this stub returns the raw value.
		/// </summary>
		public static float smoothDeltaTime { get { return deltaTimeValue; } }
		public static float fixedDeltaTime { get; set; } = Engine.FrameTime;
		public static float time { get; private set; }
		/// <summary>
		/// Advances by a fixed Engine.FrameTime in EndFrame, not by the wall clock as in Unity.
		/// </summary>
		public static float realtimeSinceStartup { get; private set; }
		public static int frameCount { get; private set; }
		internal static void EndFrame() { time += deltaTimeValue; realtimeSinceStartup += Engine.FrameTime; frameCount++; }
		internal static void Reset() { timeScale = 1; deltaTimeValue = 0; fixedDeltaTime = Engine.FrameTime; time = 0; realtimeSinceStartup = 0; frameCount = 0; }
	}

	/// <summary>
	/// The numeric values differ from Unity's (Escape is 27 and Space is 32 there), so int casts of
	/// these keys differ.
	/// </summary>
	public enum KeyCode { None, Escape, Space, Return }

	public static class Input
	{
		internal static readonly HashSet<KeyCode> pendingDown = new HashSet<KeyCode>(), pendingUp = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>(), held = new HashSet<KeyCode>();
		internal static bool pendingMouseDown, pendingMouseUp;
		static bool mouseDown, mouseUp, mouseHeld;
		public static Vector3 mousePosition { get; internal set; }

		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
		/// <summary>
		/// Only button 0 is tracked, so any other button reads false, unlike Unity, which tracks
		/// right and middle buttons too.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }

		internal static void BeginFrame()
		{
			foreach (KeyCode k in pendingDown) { down.Add(k); held.Add(k); }
			foreach (KeyCode k in pendingUp) { up.Add(k); held.Remove(k); }
			pendingDown.Clear(); pendingUp.Clear();
			if (pendingMouseDown) { mouseDown = true; mouseHeld = true; }
			if (pendingMouseUp) { mouseUp = true; mouseHeld = false; }
			pendingMouseDown = pendingMouseUp = false;
		}
		internal static void EndFrame() { down.Clear(); up.Clear(); mouseDown = mouseUp = false; }
		internal static void Reset() { EndFrame(); held.Clear(); pendingDown.Clear(); pendingUp.Clear(); pendingMouseDown = pendingMouseUp = mouseHeld = false; mousePosition = Vector3.zero; }
	}

	public enum RuntimePlatform { WindowsEditor, Android, IPhonePlayer }
	public enum SystemLanguage { Korean, English, Japanese, Chinese, Unknown }

	public static class Application
	{
		/// <summary>The URLs the game opened, in order.</summary>
		public static readonly List<string> openedURLs = new List<string>();
		public static bool quitRequested { get; private set; }
		public static string loadedLevelName { get; internal set; } = "";
		/// <summary>
		/// Fixed answers, unlike Unity, which reports the real player.
		/// </summary>
		public static bool isEditor { get { return false; } }
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
		public static int targetFrameRate { get; set; } = -1;
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
		/// <summary>
		/// Only records the URL and opens nothing.
		/// </summary>
		public static void OpenURL(string url) { openedURLs.Add(url); }
		/// <summary>
		/// Only sets quitRequested, where Unity closes the player.
		/// </summary>
		public static void Quit() { quitRequested = true; }
		internal static void Reset() { openedURLs.Clear(); quitRequested = false; loadedLevelName = ""; targetFrameRate = -1; }
	}

	public static class Screen
	{
		public static int width { get; private set; } = 1136;
		public static int height { get; private set; } = 640;
		public static bool fullScreen { get; private set; } = true;
		public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; fullScreen = fullscreen; }
		internal static void Reset() { width = 1136; height = 640; fullScreen = true; }
	}

	/// <summary>Saved preferences, kept in memory.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteKey(string key) { values.Remove(key); }
		public static void DeleteAll() { values.Clear(); }
		/// <summary>
		/// Writes nothing, unlike Unity, which writes the preferences to disk.
		/// </summary>
		public static void Save() { }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static float GetFloat(string key, float defaultValue) { return values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
		public static string GetString(string key, string defaultValue) { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
	}

	public class AsyncOperation { }

	/// <summary>Assets the host registered (Engine.RegisterAsset / Engine.Prefab); a missing path gives null, as in Unity.</summary>
	public static class Resources
	{
		public static Object Load(string path) { return Engine.assets.TryGetValue(path, out Object o) ? o : null; }
		public static Object Load(string path, Type systemTypeInstance)
		{
			Object o = Load(path);
			return o != null && systemTypeInstance.IsInstanceOfType(o) ? o : null;
		}
		/// <summary>
		/// Frees nothing in this stub.
		/// </summary>
		public static void UnloadAsset(Object assetToUnload) { }
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
	}

	public static class Debug
	{
		public static readonly List<string> logs = new List<string>();
		/// <summary>
		/// Only appends to logs, where Unity prints to the console; LogError also writes to stderr.
		/// </summary>
		public static void Log(object message) { logs.Add(message?.ToString()); }
		public static void LogError(object message) { logs.Add(message?.ToString()); Console.Error.WriteLine("[error] " + message); }
	}

	/// <summary>A stable layer number per layer name, given out on first use (there are no project settings).</summary>
	public static class LayerMask
	{
		static readonly Dictionary<string, int> layers = new Dictionary<string, int>();
		public static int NameToLayer(string layerName)
		{
			// Unity returns -1 for a layer name that is not defined.
			if (!layers.TryGetValue(layerName, out int n)) layers[layerName] = n = 8 + layers.Count;
			return n;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	/// <summary>
	/// Every call draws nothing.
	/// </summary>
	public static class GL
	{
		public const int QUADS = 7;
		public static void Begin(int mode) { }
		public static void End() { }
		public static void Color(Color c) { }
		public static void Vertex3(float x, float y, float z) { }
		public static void LoadOrtho() { }
		public static void PushMatrix() { }
		public static void PopMatrix() { }
	}

	public enum AndroidActivityIndicatorStyle { DontShow = -1, Large = 0, Inversed = 1, Small = 2, InversedSmall = 3 }

	public static class Handheld
	{
		public static bool activityIndicatorShown { get; private set; }
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { }
		public static void StartActivityIndicator() { activityIndicatorShown = true; }
		public static void StopActivityIndicator() { activityIndicatorShown = false; }
		internal static void Reset() { activityIndicatorShown = false; }
	}

	public static class AndroidJNI
	{
		/// <summary>
		/// Always 0, with no thread attached.
		/// </summary>
		public static int AttachCurrentThread() { return 0; }
	}

	public static class AndroidJNIHelper
	{
		public static bool debug { get; set; }
	}

	/// <summary>The phone's Java side: every call is logged as "Class.method(args)"; a call with a result answers
	/// what the host set in <see cref="answers"/> for that method name, else the type's default.</summary>
	public class AndroidJavaObject
	{
		public static readonly List<string> calls = new List<string>();
		public static readonly Dictionary<string, object> answers = new Dictionary<string, object>();
		readonly string className;

		public AndroidJavaObject(string className) { this.className = className; }

		void Log(string method, object[] args)
		{
			calls.Add(className + "." + method + "(" + string.Join(", ", Array.ConvertAll(args ?? new object[0], a => a is AndroidJavaObject j ? j.className : a?.ToString() ?? "null")) + ")");
		}

		ReturnType Answer<ReturnType>(string name)
		{
			if (answers.TryGetValue(name, out object v) && v is ReturnType r) return r;
			if (typeof(ReturnType) == typeof(AndroidJavaObject)) return (ReturnType)(object)new AndroidJavaObject(name);
			return default(ReturnType);
		}

		public void CallStatic(string methodName, params object[] args) { Log(methodName, args); }
		public ReturnType CallStatic<ReturnType>(string methodName, params object[] args) { Log(methodName, args); return Answer<ReturnType>(methodName); }
		public ReturnType Call<ReturnType>(string methodName, params object[] args) { Log(methodName, args); return Answer<ReturnType>(methodName); }
		public FieldType GetStatic<FieldType>(string fieldName) { return Answer<FieldType>(fieldName); }

		internal static void Reset() { calls.Clear(); answers.Clear(); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
