// Stand-in for the Unity runtime's player loop (UnityEngine): scenes, object lifecycle, coroutines,
// invokes and the simulated clock. Stand-in-only; the host and the tests drive it.
//
// The frame loop
// - A scene is a builder registered under a number. LoadLevel(n) destroys every scene object at
//   once (prefabs stay), runs the builder, then calls Awake on the behaviours of active objects in
//   creation order. While a builder runs, nothing is awoken.
// - Outside a builder, a behaviour added to an active scene object gets Awake at once; behaviours
//   of an inactive object get Awake when the object first becomes active in the hierarchy.
//   Prefabs (Engine.Prefab and everything under them) are outside the scene: no Awake, Start,
//   Update; not found by GameObject.Find. Instantiate/NGUITools.AddChild copies become scene
//   objects and get Awake at once when active.
// - Frame(): the clock advances by FrameTime (scaled by Time.timeScale for Time.deltaTime and
//   WaitForSeconds), the input set by SetMouse/SetScroll takes effect, then:
//   1. pending Starts: every awoken, enabled behaviour on an active object that has not started
//      gets Start (an IEnumerator Start runs as a coroutine); repeated until none is left;
//   2. Update of every started, enabled behaviour on an active object, in creation order;
//   3. coroutines resumed: yield null = next frame, WaitForSeconds = when that much time has
//      passed, WWW = when done, Coroutine = when that one has finished;
//   4. due Invokes (by method name, reflection);
//   5. OnGUI of started, enabled behaviours on active objects;
//   6. end of frame: deferred Destroys (hierarchy, components, their coroutines and invokes),
//      then a pending Application.LoadLevel.
// - A coroutine stops when its object is deactivated or destroyed. Lifecycle methods are found by
//   reflection (any visibility, exact names Awake, Start, Update, OnGUI, no parameters). An
//   exception thrown by a script is written to standard error and the frame goes on, as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using SmartLocalization;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameTime = 0.05f;

		static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<Object> doomed = new List<Object>();
		static readonly Dictionary<Type, MethodInfo[]> lifecycle = new Dictionary<Type, MethodInfo[]>();
		static readonly string[] lifecycleNames = { "Awake", "Start", "Update", "OnGUI" };
		static bool building;
		static int quiet;
		static int pendingLevel = -1;

		internal static double time, realtime;
		internal static int frame;
		internal static float timeScale = 1f;
		internal static Vector3 mouse, nextMouse;
		internal static bool held, wasHeld, nextHeld;
		internal static float scroll, nextScroll;
		internal static Vector2[] touches = new Vector2[0];

		class Invocation { public MonoBehaviour owner; public string method; public double due; }

		/// <summary>The scene loaded last (-1 before any).</summary>
		public static int LoadedLevel { get; private set; } = -1;

		/// <summary>How many scene loads have run (a reload of the same scene counts too).</summary>
		public static int Loads { get; private set; }

		public static void RegisterScene(int index, Action build) { scenes[index] = build; }

		/// <summary>A new root object outside the scene, returned by Resources.Load(name).</summary>
		public static GameObject Prefab(string name)
		{
			var go = new GameObject(name);
			go.prefab = true;
			prefabs[name] = go;
			return go;
		}

		internal static GameObject FindPrefab(string name)
		{
			GameObject go;
			return prefabs.TryGetValue(name, out go) && go ? go : null;
		}

		public static void LoadLevel(int index)
		{
			Action build;
			if (!scenes.TryGetValue(index, out build)) { Debug.LogError("scene " + index + " is not registered"); return; }
			pendingLevel = -1;
			foreach (var go in objects.ToArray())
				if (go.transform.parent == null && !go.prefab) DestroyNow(go);
			Sweep();
			LoadedLevel = index;
			Loads++;
			building = true;
			try { build(); } finally { building = false; }
			foreach (var b in behaviours.ToArray())
				if (!b.awoken && !b.destroyed && InScene(b.gameObject) && b.gameObject.activeInHierarchy) Awake(b);
		}

		/// <summary>Runs one frame (see the top of this file).</summary>
		public static void Frame()
		{
			frame++;
			time += FrameTime * timeScale;
			realtime += FrameTime;
			wasHeld = held; held = nextHeld; mouse = nextMouse;
			scroll = nextScroll; nextScroll = 0f;

			for (bool more = true; more; )
			{
				more = false;
				foreach (var b in behaviours.ToArray())
					if (!b.started && b.awoken && Runs(b))
					{
						b.started = more = true;
						var m = b.methods[1];
						if (m == null) continue;
						var e = Call(b, m) as IEnumerator;
						if (e != null) b.StartCoroutine(e, "Start");
					}
			}
			foreach (var b in behaviours.ToArray())
				if (b.methods[2] != null && b.started && Runs(b)) Call(b, b.methods[2]);
			foreach (var c in coroutines.ToArray())
				if (!c.done && Ready(c)) Step(c);
			coroutines.RemoveAll(c => c.done);
			foreach (var i in invokes.ToArray())
				if (time >= i.due - 1e-6 && invokes.Remove(i) && !i.owner.destroyed) CallByName(i.owner, i.method);
			foreach (var b in behaviours.ToArray())
				if (b.methods[3] != null && b.started && Runs(b)) Call(b, b.methods[3]);

			foreach (var o in doomed.ToArray())
			{
				if (o is GameObject) DestroyNow((GameObject)o);
				else if (o is Component && !(o is Transform)) DestroyNow((Component)o);
			}
			doomed.Clear();
			Sweep();
			if (pendingLevel >= 0) LoadLevel(pendingLevel);
		}

		/// <summary>Runs frames until that much simulated time has passed.</summary>
		public static void Wait(float seconds)
		{
			for (double t = 0; t < seconds - 1e-4; t += FrameTime) Frame();
		}

		/// <summary>Forgets every scene, prefab, object, coroutine, invoke, input state and the clock;
		/// PlayerPrefs emptied (in memory, no file); the LanguageManager instance dropped.</summary>
		public static void Reset()
		{
			foreach (var go in objects.ToArray()) DestroyNow(go);
			objects.Clear(); behaviours.Clear(); coroutines.Clear(); invokes.Clear(); doomed.Clear();
			scenes.Clear(); prefabs.Clear(); lifecycle.Clear();
			building = false; quiet = 0; pendingLevel = -1; LoadedLevel = -1;
			time = realtime = 0; frame = 0; timeScale = 1f;
			mouse = nextMouse = Vector3.zero; held = wasHeld = nextHeld = false;
			scroll = nextScroll = 0f; touches = new Vector2[0];
			PlayerPrefs.Clear();
			LanguageManager.Drop();
			GUI.matrix = Matrix4x4.identity;
		}

		/// <summary>Pointer position (origin bottom-left) and button 0 from the next frame on.</summary>
		public static void SetMouse(Vector3 position, bool held) { nextMouse = position; nextHeld = held; }

		/// <summary>Mouse wheel delta for the next frame only.</summary>
		public static void SetScroll(float delta) { nextScroll = delta; }

		/// <summary>Touch positions reported by Input.touchCount/GetTouch until changed.</summary>
		public static void SetTouches(params Vector2[] positions) { touches = positions ?? new Vector2[0]; }

		/// <summary>The active root objects of the scene, in creation order.</summary>
		public static List<GameObject> Roots()
		{
			return objects.FindAll(go => go.transform.parent == null && !go.prefab && !go.destroyed && go.activeSelf);
		}

		// ---- internals used by the object model ----

		internal static void RequestLevel(int index) { pendingLevel = index; }

		internal static bool InScene(GameObject go)
		{
			var t = go.transform;
			while (t.parent != null) t = t.parent;
			return !t.gameObject.prefab && !go.destroyed;
		}

		static bool Runs(MonoBehaviour b)
		{
			return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy && InScene(b.gameObject);
		}

		internal static void Added(GameObject go) { objects.Add(go); }

		internal static void Added(MonoBehaviour b)
		{
			behaviours.Add(b);
			b.methods = Methods(b.GetType());
			if (!building && quiet == 0 && InScene(b.gameObject) && b.gameObject.activeInHierarchy) Awake(b);
		}

		/// <summary>After SetActive or a parent change: Awake for newly active behaviours, stop coroutines of
		/// newly inactive ones.</summary>
		internal static void HierarchyChanged(GameObject go)
		{
			if (go.activeInHierarchy)
			{
				if (building || quiet > 0 || !InScene(go)) return;
				foreach (var b in behaviours.ToArray())
					if (!b.awoken && !b.destroyed && b.gameObject.activeInHierarchy && IsUnder(b.transform, go.transform)) Awake(b);
			}
			else
				foreach (var c in coroutines)
					if (!c.owner.gameObject.activeInHierarchy) c.done = true;
		}

		static bool IsUnder(Transform t, Transform root)
		{
			for (; t != null; t = t.parent) if (t == root) return true;
			return false;
		}

		static void Awake(MonoBehaviour b)
		{
			b.awoken = true;
			var m = b.methods[0];
			if (m != null) Call(b, m);
		}

		static MethodInfo[] Methods(Type type)
		{
			MethodInfo[] ms;
			if (!lifecycle.TryGetValue(type, out ms))
			{
				ms = new MethodInfo[lifecycleNames.Length];
				for (int i = 0; i < ms.Length; i++) ms[i] = Find(type, lifecycleNames[i]);
				lifecycle[type] = ms;
			}
			return ms;
		}

		internal static MethodInfo Find(Type type, string name)
		{
			for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				var m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m != null) return m;
			}
			return null;
		}

		static object Call(MonoBehaviour b, MethodInfo m)
		{
			try { return m.Invoke(b, null); }
			catch (TargetInvocationException e) { Debug.LogError(e.InnerException); return null; }
		}

		internal static object CallByName(MonoBehaviour b, string name)
		{
			var m = Find(b.GetType(), name);
			if (m == null) { Debug.LogError(b.GetType().Name + " has no method " + name); return null; }
			return Call(b, m);
		}

		// ---- coroutines and invokes ----

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string name)
		{
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var c = new Coroutine { owner = owner, routine = routine, name = name };
			coroutines.Add(c);
			Step(c);
			return c;
		}

		static bool Ready(Coroutine c)
		{
			if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { c.done = true; return false; }
			if (frame <= c.frame) return false;
			var w = c.routine.Current;
			if (w is WaitForSeconds) return time >= c.due - 1e-6;
			if (w is WWW) return ((WWW)w).isDone;
			if (w is Coroutine) return ((Coroutine)w).done;
			return true;
		}

		static void Step(Coroutine c)
		{
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e) { Debug.LogError(e); more = false; }
			if (!more) { c.done = true; return; }
			c.frame = frame;
			var w = c.routine.Current as WaitForSeconds;
			if (w != null) c.due = time + w.seconds;
		}

		internal static void Stop(MonoBehaviour owner, string name)
		{
			foreach (var c in coroutines)
				if (c.owner == (object)owner && (name == null || c.name == name)) c.done = true;
		}

		internal static void Invoke(MonoBehaviour owner, string method, float delay)
		{
			invokes.Add(new Invocation { owner = owner, method = method, due = time + delay });
		}

		// ---- destruction and instantiation ----

		internal static void DestroyLater(Object o) { if (o && !doomed.Contains(o)) doomed.Add(o); }

		static void DestroyNow(GameObject go)
		{
			if (go.destroyed) return;
			foreach (var child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
			go.destroyed = true;
			go.transform.Detach();
			foreach (var c in go.components) c.destroyed = true;
		}

		static void DestroyNow(Component c)
		{
			if (c.destroyed) return;
			c.destroyed = true;
			c.gameObject.components.Remove(c);
			Sweep();
		}

		static void Sweep()
		{
			objects.RemoveAll(o => o.destroyed);
			behaviours.RemoveAll(b => b.destroyed);
			foreach (var c in coroutines) if (c.owner.destroyed) c.done = true;
			coroutines.RemoveAll(c => c.done);
			invokes.RemoveAll(i => i.owner.destroyed);
		}

		/// <summary>Deep copy of a hierarchy, like Unity's Instantiate: new objects, each component copied
		/// field by field, references into the copied hierarchy remapped to the copies, delegates not
		/// copied. The copy is parented (local values kept), then its active behaviours get Awake.</summary>
		internal static GameObject Clone(GameObject original, Transform parent, bool resetLocal, Dictionary<Object, Object> map = null)
		{
			map = map ?? new Dictionary<Object, Object>();
			var pairs = new List<Component>();
			GameObject copy;
			quiet++;
			try
			{
				copy = CloneTree(original, map, pairs);
				copy.name = original.name + "(Clone)";
				for (int i = 0; i < pairs.Count; i += 2) CopyFields(pairs[i], pairs[i + 1], map);
				copy.transform.SetParent(parent);
				if (resetLocal)
				{
					copy.transform.localPosition = Vector3.zero;
					copy.transform.localRotation = Quaternion.identity;
					copy.transform.localScale = Vector3.one;
				}
			}
			finally { quiet--; }
			HierarchyChanged(copy);
			return copy;
		}

		static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map, List<Component> pairs)
		{
			var go = new GameObject(src.name);
			go.tag = src.tag;
			go.active = src.active;
			map[src] = go;
			var t = go.transform;
			t.localPosition = src.transform.localPosition;
			t.localRotation = src.transform.localRotation;
			t.localScale = src.transform.localScale;
			map[src.transform] = t;
			foreach (var c in src.components)
			{
				if (c is Transform) continue;
				var n = go.AddComponent(c.GetType());
				map[c] = n;
				pairs.Add(c); pairs.Add(n);
			}
			foreach (var child in src.transform.children)
				CloneTree(child.gameObject, map, pairs).transform.SetParent(t);
			return go;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (var t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!typeof(Delegate).IsAssignableFrom(f.FieldType)) f.SetValue(to, Remap(f.GetValue(from), map));
			if (from is Behaviour) ((Behaviour)to).enabled = ((Behaviour)from).enabled;
		}

		static object Remap(object v, Dictionary<Object, Object> map)
		{
			Object o;
			if (v is Object) return map.TryGetValue((Object)v, out o) ? o : v;
			var a = v as Array;
			if (a != null)
			{
				var c = (Array)a.Clone();
				if (typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
					for (int i = 0; i < c.Length; i++) c.SetValue(Remap(c.GetValue(i), map), i);
				return c;
			}
			if (v != null && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
				return Activator.CreateInstance(v.GetType(), v);
			return v;
		}
	}
}
