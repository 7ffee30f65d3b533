// Stand-in for Unity's UnityEngine object model: Object, GameObject, Component, Transform,
// Behaviour, MonoBehaviour, coroutine types and the built-in components the scripts use (Camera,
// Light, TextMesh, Renderer, Material, AudioSource, Animation, Texture). Lifecycle: see Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName = "";

		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>A destroyed object (after the end of the frame it was destroyed in) equals null.</summary>
		public static bool operator ==(Object a, Object b)
		{
			bool an = (object)a == null || a.destroyed, bn = (object)b == null || b.destroyed;
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return (object)o != null && !o.destroyed; }
		public override bool Equals(object other) { return other is Object ? this == (Object)other : other == null && destroyed; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		/// <summary>Takes effect at the end of the frame; a GameObject takes its children with it.</summary>
		public static void Destroy(Object obj) { Engine.DestroyLater(obj); }

		/// <summary>Copies a GameObject's whole hierarchy (or a component's object, returning the copy's
		/// component); the copy is a scene root and gets Awake at once if active.</summary>
		public static T Instantiate<T>(T original) where T : Object
		{
			var map = new Dictionary<Object, Object>();
			if (original is GameObject) return (T)(Object)Engine.Clone((GameObject)(Object)original, null, false, map);
			if (original is Component) { Engine.Clone(((Component)(Object)original).gameObject, null, false, map); return (T)map[original]; }
			return (T)original.MemberwiseClone();
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, prefab;
		readonly Transform t;

		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			t = new Transform();
			t.go = this;
			components.Add(t);
			Engine.Added(this);
		}

		public Transform transform { get { return t; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (t.parent == null || t.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (active == value) return;
			active = value;
			Engine.HierarchyChanged(this);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			components.Add(c);
			if (c is MonoBehaviour) Engine.Added((MonoBehaviour)c);
			return c;
		}

		/// <summary>The first component that is a T (class, base class or interface), or null.</summary>
		public T GetComponent<T>()
		{
			foreach (var c in components) if (c is T) return (T)(object)c;
			return default(T);
		}

		public T[] GetComponents<T>()
		{
			var list = new List<T>();
			foreach (var c in components) if (c is T) list.Add((T)(object)c);
			return list.ToArray();
		}

		/// <summary>Self first, then children depth first; active objects only.</summary>
		public T GetComponentInChildren<T>()
		{
			if (!activeInHierarchy) return default(T);
			var list = new List<T>();
			Collect(list, true);
			return list.Count > 0 ? list[0] : default(T);
		}

		/// <summary>Self and children depth first, in child order; active objects only.</summary>
		public T[] GetComponentsInChildren<T>()
		{
			var list = new List<T>();
			if (activeInHierarchy) Collect(list, false);
			return list.ToArray();
		}

		bool Collect<T>(List<T> list, bool first)
		{
			foreach (var c in components)
				if (c is T) { list.Add((T)(object)c); if (first) return true; }
			foreach (var child in t.children)
				if (child.gameObject.active && child.gameObject.Collect(list, first) && first) return true;
			return false;
		}

		/// <summary>By name, or by "a/b/c" path matched from a scene root; active scene objects only.</summary>
		public static GameObject Find(string name)
		{
			if (name.Contains("/"))
			{
				// A leading '/' anchors the path at a root; otherwise it may start at any object.
				var parts = name.TrimStart('/').Split('/');
				foreach (var start in name.StartsWith("/") ? Engine.Roots() : Walk())
				{
					var hit = FindPath(start.transform, parts, 0);
					if (hit != null) return hit;
				}
				return null;
			}
			foreach (var go in Walk()) if (go.name == name) return go;
			return null;
		}

		static GameObject FindPath(Transform t, string[] parts, int i)
		{
			if (!t.gameObject.active || t.gameObject.name != parts[i]) return null;
			if (i == parts.Length - 1) return t.gameObject;
			foreach (var child in t.children)
			{
				var hit = FindPath(child, parts, i + 1);
				if (hit != null) return hit;
			}
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			var list = new List<GameObject>();
			foreach (var go in Walk()) if (go.tag == tag) list.Add(go);
			return list.ToArray();
		}

		/// <summary>Active scene objects, depth first from the roots in creation order.</summary>
		static IEnumerable<GameObject> Walk()
		{
			var stack = new Stack<Transform>();
			var roots = Engine.Roots();
			for (int i = roots.Count - 1; i >= 0; i--) stack.Push(roots[i].transform);
			while (stack.Count > 0)
			{
				var t = stack.Pop();
				yield return t.gameObject;
				for (int i = t.children.Count - 1; i >= 0; i--)
					if (t.children[i].gameObject.active) stack.Push(t.children[i]);
			}
		}
	}

	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public override string name { get { return go.name; } set { go.name = value; } }

		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public T[] GetComponents<T>() { return go.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(); }
	}

	/// <summary>Children are kept in parenting order. Setting parent keeps the local values.</summary>
	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform up;

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent { get { return up; } set { SetParent(value); } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		public void SetParent(Transform p)
		{
			if (p == (object)up) return;
			Detach();
			up = p;
			if (p != null) p.children.Add(this);
			Engine.HierarchyChanged(gameObject);
		}

		internal void Detach()
		{
			if (up != null) up.children.Remove(this);
			up = null;
		}

		/// <summary>World position, composed from the parents' position, rotation and scale.</summary>
		public Vector3 position
		{
			get { return up == null ? localPosition : up.TransformPoint(localPosition); }
			set { localPosition = up == null ? value : up.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return up == null ? localRotation : up.rotation * localRotation; }
			set { localRotation = up == null ? value : Quaternion.Inverse(up.rotation) * value; }
		}

		public Vector3 TransformPoint(Vector3 p)
		{
			var q = localRotation * Vector3.Scale(localScale, p) + localPosition;
			return up == null ? q : up.TransformPoint(q);
		}

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			if (up != null) p = up.InverseTransformPoint(p);
			var q = Quaternion.Inverse(localRotation) * (p - localPosition);
			return new Vector3(q.x / localScale.x, q.y / localScale.y, q.z / localScale.z);
		}

		/// <summary>Turns the object by angle degrees about the world axis through point, position and
		/// rotation both.</summary>
		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			var q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		internal System.Reflection.MethodInfo[] methods; // Awake, Start, Update, OnGUI of this type, cached by Engine

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.Start(this, routine, null); }
		internal Coroutine StartCoroutine(IEnumerator routine, string name) { return Engine.Start(this, routine, name); }

		/// <summary>Runs the named method (any visibility, no parameters) as a coroutine.</summary>
		public Coroutine StartCoroutine(string methodName)
		{
			if (!gameObject.activeInHierarchy) return Engine.Start(this, null, methodName);
			var e = Engine.CallByName(this, methodName) as IEnumerator;
			return e == null ? null : Engine.Start(this, e, methodName);
		}

		/// <summary>Stops this behaviour's coroutines started by that name.</summary>
		public void StopCoroutine(string methodName) { Engine.Stop(this, methodName); }
		public void StopAllCoroutines() { Engine.Stop(this, null); }

		/// <summary>Calls the named method after delay seconds of simulated time.</summary>
		public void Invoke(string methodName, float time) { Engine.Invoke(this, methodName, time); }
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string name;
		internal bool done;
		internal int frame;
		internal double due;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);
	}

	public sealed class Light : Behaviour
	{
		public float intensity = 1f;
	}

	public sealed class TextMesh : Component
	{
		public string text = "";
	}

	public class Renderer : Component
	{
		Material mat;
		public bool enabled = true;
		public Material material { get { return mat ?? (mat = new Material()); } set { mat = value; } }
	}

	public class MeshRenderer : Renderer { }

	public sealed class Material : Object
	{
		readonly Dictionary<string, float> values = new Dictionary<string, float>();
		public Color color = Color.white;
		public void SetFloat(string name, float value) { values[name] = value; }
		public float GetFloat(string name) { float v; return values.TryGetValue(name, out v) ? v : 0f; }
		/// <summary>The floats set so far, for printing.</summary>
		public IReadOnlyDictionary<string, float> floats { get { return values; } }
	}

	public sealed class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public sealed class AnimationClip : Object { }

	public sealed class AnimationState
	{
		public string name;
		public AnimationClip clip;
		public float speed = 1f;
	}

	/// <summary>Plays states added with AddClip; clips hold no data, so a state plays until Stop or
	/// another Play.</summary>
	public sealed class Animation : Behaviour
	{
		readonly List<AnimationState> states = new List<AnimationState>();
		/// <summary>The default clip for Play(); when null, Play() plays the first state added.</summary>
		public AnimationClip clip;
		/// <summary>Name of the playing state, or null.</summary>
		public string playing;
		public bool isPlaying { get { return playing != null; } }

		public void AddClip(AnimationClip clip, string newName) { states.Add(new AnimationState { name = newName, clip = clip }); }

		public bool Play()
		{
			var s = clip != null ? states.Find(x => x.clip == clip) : states.Count > 0 ? states[0] : null;
			return s != null && Play(s.name);
		}

		public bool Play(string animation)
		{
			if (this[animation] == null) { Debug.LogWarning("animation state '" + animation + "' not found on " + name); return false; }
			playing = animation;
			return true;
		}

		public void Stop() { playing = null; }

		/// <summary>The state of that name, or null.</summary>
		public AnimationState this[string name] { get { return states.Find(x => x.name == name); } }
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public sealed class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		/// <summary>The raw file bytes when loaded by WWW.</summary>
		public byte[] bytes;
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class RangeAttribute : Attribute
	{
		public readonly float min, max;
		public RangeAttribute(float min, float max) { this.min = min; this.max = max; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class ColorUsageAttribute : Attribute
	{
		public readonly bool showAlpha;
		public ColorUsageAttribute(bool showAlpha) { this.showAlpha = showAlpha; }
	}
}
