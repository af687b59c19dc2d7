// Stand-in for Unity's player loop. Unity itself is not here: the host (example/ or a test) plays its part
// through this class: it registers scene builders and assets, sets input, and steps frames.
// Each frame: mouse messages, Start, FixedUpdate (+ plain rigidbody motion), Update, coroutines, Invoke,
// LateUpdate, end-of-frame coroutines, OnBecameInvisible, then destroys and a pending scene load (after the first frame,
// OnApplicationPause(false) and OnApplicationFocus(true)); a fixed 1/60 s step scaled by Time.timeScale.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameTime = 1.0f / 60.0f;
		internal static bool buildingAsset;
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Behaviour> behaviours = new List<Behaviour>();
		static readonly List<Renderer> renderers = new List<Renderer>();
		static readonly List<Rigidbody> bodies = new List<Rigidbody>();
		static long nextOrder;
		static int deferDepth;
		static readonly List<Component> deferred = new List<Component>();
		static readonly List<Object> toDestroy = new List<Object>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<(MonoBehaviour owner, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
		internal static string pendingLevel;
		static float fixedAccum;
		static GameObject pressTarget, heldTarget;
		static bool releasePending, focused;

		/// <summary>Errors the game's scripts threw; Unity logs them and goes on, and so does this loop.</summary>
		public static readonly List<Exception> Errors = new List<Exception>();
		/// <summary>Called with the scene's name after Application.LoadLevel has loaded it.</summary>
		public static event Action<string> SceneLoaded;

		/// <summary>Forgets every object, scene builder, asset, saved pref, input and clock: a fresh start.</summary>
		public static void Reset()
		{
			foreach (GameObject g in objects.ToArray()) Kill(g);
			objects.Clear(); behaviours.Clear(); renderers.Clear(); bodies.Clear(); deferred.Clear(); toDestroy.Clear(); coroutines.Clear(); invokes.Clear();
			scenes.Clear(); assets.Clear(); Errors.Clear(); SceneLoaded = null;
			pendingLevel = null; pressTarget = heldTarget = null; releasePending = focused = false; fixedAccum = 0; deferDepth = 0;
			PlayerPrefs.DeleteAll();
			Time.Reset(); Input.Reset(); Application.Reset(); Screen.Reset();
			// Random is reseeded with 1 on every reset, so each run draws the same numbers; Unity
			// seeds its generator differently at each start.
			AndroidJavaObject.Reset(); Handheld.Reset(); Random.rng = new System.Random(1);
		}

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }
		public static void RegisterAsset(string path, Object asset) { assets[path] = asset; }

		/// <summary>Builds a prefab kept out of the scene (no messages, not found by Find) and registers it for Resources.Load.</summary>
		public static GameObject Prefab(string path, Func<GameObject> build)
		{
			buildingAsset = true;
			try { GameObject root = build(); assets[path] = root; return root; }
			finally { buildingAsset = false; }
		}

		/// <summary>Builds scene objects as a scene load does: Awake and OnEnable come after the build has set every field.</summary>
		public static void Build(Action build)
		{
			deferDepth++;
			try { build(); }
			finally { if (--deferDepth == 0) FlushDeferred(); }
		}

		public static void LoadLevelNow(string name) { pendingLevel = name; LoadPending(); }

		// ---- input, set by the host for the next frame ----
		public static void KeyDown(KeyCode key) { Input.pendingDown.Add(key); }
		public static void KeyUp(KeyCode key) { Input.pendingUp.Add(key); }
		public static void MouseDown() { Input.pendingMouseDown = true; }
		public static void MouseUp() { Input.pendingMouseUp = true; }
		public static void SetMousePosition(Vector3 p) { Input.mousePosition = p; }
		/// <summary>Presses the pointer on the object (its collider must be on screen to receive OnMouseDown).</summary>
		public static void Press(GameObject target) { pressTarget = target; MouseDown(); }
		public static void Release() { releasePending = true; MouseUp(); }
		/// <summary>A tap on the object: press for one frame, then release.</summary>
		public static void Click(GameObject target) { Press(target); Step(); Release(); Step(); }
		/// <summary>A tap on the screen where no object is.</summary>
		public static void Tap() { MouseDown(); Step(); MouseUp(); Step(); }
		public static void Trigger(GameObject target, Collider other) { target.SendMessage("OnTriggerEnter", other, SendMessageOptions.DontRequireReceiver); }

		/// <summary>The app goes to the background (false) or comes back (true): every script gets OnApplicationPause(!focus)
		/// and OnApplicationFocus(focus), as the phone sends them (and once, with true, after the first frame).</summary>
		public static void Focus(bool focus)
		{
			foreach (Behaviour b in ActiveBehaviours())
				if (Live(b)) { Call(b, "OnApplicationPause", !focus, true); Call(b, "OnApplicationFocus", focus, true); }
		}

		// ---- stepping ----
		public static void Step(int frames)
		{
			for (int i = 0; i < frames; i++) Step();
		}
		public static void RunSeconds(float seconds) { Step((int)Math.Ceiling(seconds / FrameTime - 1e-3)); }
		public static bool RunUntil(Func<bool> done, int maxFrames = 6000)
		{
			for (int i = 0; i < maxFrames; i++) { if (done()) return true; Step(); }
			return done();
		}

		public static void Step()
		{
			Input.BeginFrame();
			Time.deltaTimeValue = FrameTime * Time.timeScale;
			DeliverMouse();
			foreach (Behaviour b in ActiveBehaviours())
				if (!b.started && Live(b)) { b.started = true; Call(b, "Start", null, false); }
			if (Time.timeScale > 0)
			{
				fixedAccum += Time.deltaTimeValue;
				while (fixedAccum >= Time.fixedDeltaTime - 1e-6f)
				{
					fixedAccum -= Time.fixedDeltaTime;
					foreach (Behaviour b in ActiveBehaviours()) if (b.started && Live(b)) Call(b, "FixedUpdate", null, false);
					MoveBodies();
				}
			}
			foreach (Behaviour b in ActiveBehaviours()) if (b.started && Live(b)) Call(b, "Update", null, false);
			RunCoroutines(false);
			RunInvokes();
			foreach (Behaviour b in ActiveBehaviours()) if (b.started && Live(b)) Call(b, "LateUpdate", null, false);
			RunCoroutines(true);
			CheckVisibility();
			DestroyPending();
			LoadPending();
			if (!focused) { focused = true; Focus(true); }
			Time.EndFrame();
			Input.EndFrame();
		}

		static bool Live(Component c) { return !c.destroyed && c.go.live && c.go.activeInHierarchy && (!(c is Behaviour b) || b.enabled); }

		static List<Behaviour> ActiveBehaviours()
		{
			var list = new List<Behaviour>();
			foreach (Behaviour b in behaviours)
				if (b.enabled && b.awoken && !b.destroyed && b.go.live && b.go.activeInHierarchy) list.Add(b);
			return list;
		}

		/// <summary>Keeps the scene's behaviours, renderers and bodies in lists, so a frame need not search every object.</summary>
		internal static void Track(Component c)
		{
			if (c is Behaviour b) behaviours.Add(b);
			else if (c is Renderer r) renderers.Add(r);
			else if (c is Rigidbody body) bodies.Add(body);
		}

		static void MoveBodies()
		{
			foreach (Rigidbody r in bodies.ToArray())
			{
				GameObject g = r.go;
				if (r.destroyed || !g.live || !g.activeInHierarchy || r.isKinematic) continue;
				// Gravity here is always (0, -9.81, 0), and bodies move without any collision,
				// drag or constraint; Unity applies Physics.gravity and resolves contacts between
				// bodies.
				if (r.useGravity) r.velocity += new Vector3(0, -9.81f, 0) * Time.fixedDeltaTime;
				g.transform.position += r.velocity * Time.fixedDeltaTime;
			}
		}

		/// <summary>Sends OnBecameInvisible when an object with an enabled Renderer leaves the main camera's view
		/// (its position is the whole of its bounds here: nothing is drawn).</summary>
		static void CheckVisibility()
		{
			Camera cam = Camera.main;
			if (cam == null) return;
			foreach (Renderer r in renderers.ToArray())
			{
				GameObject g = r.go;
				if (r.destroyed || !g.live || g.GetComponent<Renderer>() != r) continue;
				bool visible = r.enabled && g.activeInHierarchy && InView(cam, g.transform.position);
				// Only OnBecameInvisible is sent here, and only for the object's first Renderer;
				// Unity also sends OnBecameVisible and tracks every renderer on the object.
				if (r.visible && !visible) xSend(g, "OnBecameInvisible");
				r.visible = visible;
			}
		}

		static bool InView(Camera cam, Vector3 p)
		{
			Vector3 c = cam.transform.position;
			float halfH = cam.orthographicSize, halfW = halfH * Screen.width / Screen.height;
			return Math.Abs(p.x - c.x) <= halfW && Math.Abs(p.y - c.y) <= halfH;
		}

		// ---- pointer ----
		static void DeliverMouse()
		{
			if (pressTarget != null)
			{
				// The pressed object is the one the host named, not one found by a ray from
				// Input.mousePosition as in Unity; the only check is that its collider's centre is
				// in view.
				if (Hittable(pressTarget)) { heldTarget = pressTarget; xSend(heldTarget, "OnMouseDown"); }
				pressTarget = null;
			}
			// OnMouseOver goes to the held object every frame until release, wherever the pointer
			// is; Unity sends it only while the pointer is over the collider, and also sends
			// OnMouseDrag, OnMouseEnter and OnMouseExit, none of which are sent here.
			if (heldTarget != null && heldTarget.live) xSend(heldTarget, "OnMouseOver");
			if (releasePending)
			{
				releasePending = false;
				GameObject t = heldTarget; heldTarget = null;
				if (t != null && t.live)
				{
					xSend(t, "OnMouseUp");
					// Unity sends OnMouseUpAsButton only when the release is over the same
					// collider that was pressed; here it is enough that this object is still
					// hittable.
					if (Hittable(t)) xSend(t, "OnMouseUpAsButton");
				}
			}
		}
		static void xSend(GameObject g, string message) { g.SendMessage(message, SendMessageOptions.DontRequireReceiver); }

		/// <summary>True when the object is live, active, and the centre of its enabled collider lies in the main camera's view.</summary>
		public static bool Hittable(GameObject g)
		{
			if (!g || !g.live || !g.activeInHierarchy) return false;
			Collider col = g.GetComponent<Collider>();
			if (col == null || !col.enabled) return false;
			Vector3 p = g.transform.TransformPoint(col is BoxCollider box ? box.center : Vector3.zero);
			Camera cam = Camera.main;
			return cam == null || InView(cam, p);
		}

		// ---- objects ----
		internal static void Register(GameObject g)
		{
			g.order = nextOrder++;
			if (!g.isAsset) objects.Add(g);
		}

		internal static GameObject Find(string name)
		{
			if (name.Contains('/'))
			{
				string[] parts = name.Trim('/').Split('/');
				GameObject root = objects.FirstOrDefault(g => g.live && g.activeInHierarchy && g.transform.parent == null && g.name == parts[0]);
				Transform t = root?.transform;
				for (int i = 1; t != null && i < parts.Length; i++)
					t = t.children.FirstOrDefault(ch => ch.gameObject.name == parts[i] && ch.gameObject.activeInHierarchy);
				return t?.gameObject;
			}
			foreach (GameObject g in objects) if (g.live && g.name == name && g.activeInHierarchy) return g;
			return null;
		}

		/// <summary>Every live scene object (for hosts and tests that look objects up the way Unity's editor shows them).</summary>
		public static IEnumerable<GameObject> SceneObjects { get { return objects.Where(g => g.live).ToArray(); } }

		internal static void Awaken(Component c)
		{
			if (deferDepth > 0) { deferred.Add(c); return; }
			if (!(c is Behaviour b) || b.awoken || b.destroyed) return;
			b.awoken = true;
			if (!(b is MonoBehaviour)) return;
			Call(b, "Awake", null, false);
			if (b.enabled && !b.destroyed && b.go.activeInHierarchy) Call(b, "OnEnable", null, false);
		}

		static void FlushDeferred()
		{
			Component[] list = deferred.ToArray();
			deferred.Clear();
			foreach (Component c in list)
				if (!c.destroyed && c.go.live && c.go.activeInHierarchy) Awaken(c);
		}

		static IEnumerable<GameObject> ActiveSubtree(GameObject g)
		{
			yield return g;
			foreach (Transform t in g.transform.children.ToArray())
				if (t.gameObject.activeSelfValue)
					foreach (GameObject x in ActiveSubtree(t.gameObject)) yield return x;
		}

		internal static void ActivationChanged(GameObject g, bool active)
		{
			foreach (GameObject x in ActiveSubtree(g).ToArray())
				foreach (Component c in x.components.ToArray())
				{
					if (!(c is Behaviour b) || b.destroyed) continue;
					if (active)
					{
						if (!b.awoken) Awaken(b);
						else if (b.enabled && b is MonoBehaviour) Call(b, "OnEnable", null, false);
					}
					else if (b.awoken)
					{
						if (b.enabled && b is MonoBehaviour) Call(b, "OnDisable", null, false);
						if (b is MonoBehaviour m) StopCoroutines(m);
					}
				}
		}

		internal static void ScheduleDestroy(Object obj)
		{
			if (obj && !toDestroy.Contains(obj)) toDestroy.Add(obj);
		}

		static void DestroyPending()
		{
			while (toDestroy.Count > 0)
			{
				Object o = toDestroy[0];
				toDestroy.RemoveAt(0);
				if (!o) continue;
				if (o is GameObject g) Kill(g);
				else if (o is Component c) KillComponent(c);
				else o.destroyed = true;
			}
		}

		static void Kill(GameObject g)
		{
			if (g.destroyed) return;
			foreach (Transform child in g.transform.children.ToArray()) Kill(child.gameObject);
			foreach (Component c in g.components.ToArray()) KillComponent(c);
			g.destroyed = true;
			objects.Remove(g);
			if (g.transform.parent != null && !g.transform.parent.go.destroyed) g.transform.parent.children.Remove(g.transform);
			if (heldTarget == g) heldTarget = null;
		}

		static void KillComponent(Component c)
		{
			if (c.destroyed) return;
			if (c is Behaviour b && b.awoken && c is MonoBehaviour m && c.go.live)
			{
				if (b.enabled && c.go.activeInHierarchy) Call(b, "OnDisable", null, false);
				Call(b, "OnDestroy", null, false);
				StopCoroutines(m);
			}
			c.destroyed = true;
			if (!(c is Transform)) c.go.components.Remove(c);
			if (c is Behaviour cb) behaviours.Remove(cb);
			else if (c is Renderer cr) renderers.Remove(cr);
			else if (c is Rigidbody body) bodies.Remove(body);
		}

		static void LoadPending()
		{
			if (pendingLevel == null) return;
			string level = pendingLevel;
			pendingLevel = null;
			foreach (GameObject g in objects.ToArray())
				if (g.transform.parent == null && !g.keepOnLoad) Kill(g);
			toDestroy.Clear();
			Application.loadedLevelName = level;
			// A name with no registered builder still clears the scene, sets loadedLevelName and
			// raises SceneLoaded with an empty scene; Unity logs an error and loads nothing for a
			// level missing from the build settings.
			if (scenes.TryGetValue(level, out Action build)) Build(build);
			SceneLoaded?.Invoke(level);
		}

		// ---- Instantiate ----
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject srcRoot = original as GameObject ?? (original as Component)?.gameObject;
			if (srcRoot == null) return original.Copy();
			var map = new Dictionary<Object, Object>();
			GameObject root;
			deferDepth++;
			try
			{
				root = CloneTree(srcRoot, map);
				root.name = srcRoot.name + "(Clone)";
				if (position.HasValue) { root.transform.position = position.Value; root.transform.rotation = rotation.Value; }
				foreach (var pair in map.ToArray())
					if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
			}
			finally { if (--deferDepth == 0) FlushDeferred(); }
			return original is GameObject ? root : map[original];
		}

		static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
		{
			var g = new GameObject(src.name) { tag = src.tag, layer = src.layer };
			g.activeSelfValue = src.activeSelfValue;
			g.keepOnLoad = false;
			map[src] = g;
			Transform st = src.transform, gt = g.transform;
			map[st] = gt;
			gt.localPosition = st.localPosition; gt.localRotation = st.localRotation; gt.localScale = st.localScale;
			foreach (Component c in src.components)
				if (!(c is Transform) && !c.destroyed) map[c] = g.AddComponentInternal(c.GetType());
			foreach (Transform child in st.children)
			{
				GameObject cc = CloneTree(child.gameObject, map);
				gt.children.Add(cc.transform);
				cc.transform.SetParentRaw(gt);
			}
			return g;
		}

		static readonly HashSet<string> engineFields = new HashSet<string> { "go", "awoken", "started", "destroyed", "objName" };

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (engineFields.Contains(f.Name) || f.IsInitOnly) continue;
					bool engineType = t.Assembly == typeof(Object).Assembly;
					bool serialized = f.IsPublic || f.GetCustomAttribute<SerializeField>() != null;
					if (!engineType && (!serialized || f.IsDefined(typeof(NonSerializedAttribute)))) continue;
					if (typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
					f.SetValue(to, Repoint(f.GetValue(from), map));
				}
		}

		static object Repoint(object v, Dictionary<Object, Object> map)
		{
			if (v is Object o) return map.TryGetValue(o, out Object c) ? c : o;
			if (v is Array a)
			{
				Array copy = (Array)a.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Repoint(copy.GetValue(i), map), i);
				return copy;
			}
			if (v is IList list && v.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(v.GetType());
				foreach (object x in list) copy.Add(Repoint(x, map));
				return copy;
			}
			// Values other than Unity objects, arrays and generic lists, such as an instance of a
			// [Serializable] class or a Dictionary, end up shared by reference with the original;
			// Unity's serialization gives the clone its own copy of serializable class values and
			// does not copy dictionaries.
			return v;
		}

		// ---- messages ----
		internal static MethodInfo FindMethod(Type type, string name, int parameters)
		{
			var key = (type, name, parameters);
			if (methods.TryGetValue(key, out MethodInfo found)) return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
			return methods[key] = found;
		}

		/// <summary>Calls a message by name (any access) as Unity does; a method that returns IEnumerator runs as a coroutine.</summary>
		internal static bool Call(Component c, string name, object value, bool hasValue)
		{
			MethodInfo m = hasValue ? FindMethod(c.GetType(), name, 1) : FindMethod(c.GetType(), name, 0) ?? FindMethod(c.GetType(), name, 1);
			if (m == null) return false;
			object[] args = m.GetParameters().Length == 0 ? null : new[] { value };
			try
			{
				object result = m.Invoke(c, args);
				if (result is IEnumerator routine && c is MonoBehaviour mb) StartCoroutine(mb, routine);
			}
			catch (TargetInvocationException e) { Report(e.InnerException); }
			return true;
		}

		internal static void Report(Exception e)
		{
			Errors.Add(e);
			Console.Error.WriteLine("[engine] " + e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}

		// ---- coroutines and Invoke ----
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var co = new Coroutine { owner = owner };
			if (routine == null) { co.done = true; return co; }
			co.stack.Push(routine);
			coroutines.Add(co);
			Advance(co);
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			foreach (Coroutine co in coroutines.ToArray()) if (co.owner == (object)owner) { co.done = true; coroutines.Remove(co); }
			invokes.RemoveAll(i => ReferenceEquals(i.owner, owner));
		}

		static void Advance(Coroutine co)
		{
			co.lastFrame = Time.frameCount;
			co.resumeAt = 0; co.endOfFrame = false; co.waitFor = null;
			while (co.stack.Count > 0)
			{
				IEnumerator top = co.stack.Peek();
				bool moved;
				try { moved = top.MoveNext(); }
				catch (Exception e) { Report(e); moved = false; co.stack.Clear(); break; }
				if (!moved) { co.stack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
				if (y is Coroutine other) { if (!other.done) { co.waitFor = other; return; } continue; }
				if (y is WaitForSeconds w) co.resumeAt = Time.time + w.seconds;
				else if (y is WaitForEndOfFrame) co.endOfFrame = true;
				return;
			}
			co.done = true;
			coroutines.Remove(co);
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.done) continue;
				MonoBehaviour o = co.owner;
				if (o.destroyed || !o.go.live || !o.go.activeInHierarchy) { co.done = true; coroutines.Remove(co); continue; }
				if (co.endOfFrame != endOfFrame) continue;
				if (!endOfFrame && co.lastFrame == Time.frameCount) continue;
				if (co.waitFor != null && !co.waitFor.done) continue;
				if (co.resumeAt > Time.time + 1e-4f) continue;
				Advance(co);
			}
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float time) { invokes.Add((owner, method, Time.time + time)); }

		static void RunInvokes()
		{
			foreach (var i in invokes.ToArray())
			{
				if (i.at > Time.time + 1e-4f) continue;
				invokes.Remove(i);
				if (!i.owner.destroyed && i.owner.go.live) Call(i.owner, i.method, null, false);
			}
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal bool done, endOfFrame;
		internal float resumeAt;
		internal int lastFrame;
		internal Coroutine waitFor;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame { }
}
