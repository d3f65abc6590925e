// Stand-in for the Unity engine (UnityEngine): not the engine, only the members the game's scripts call,
// with objects, components, the hierarchy, frames, Invoke and PlayerPrefs working plainly. There is no
// renderer, physics, audio or browser. The members marked HOST are the engine's own part (frames, input,
// Resources registration) that a test or the example calls in Unity's place.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		/// <summary>
		/// Instantiate casts to GameObject, so a component throws InvalidCastException here; Unity
		/// instead copies the component's object and returns the copied component. Destroy below
		/// ignores everything but a GameObject, while Unity also removes single components.
		/// </summary>
		public static Object Instantiate(Object original) { return Host.Clone((GameObject)original); }

		/// <summary>Destroys at the end of the frame, as Unity does.</summary>
		public static void Destroy(Object obj) { if (obj is GameObject go) Host.pendingDestroy.Add(go); }
	}

	public sealed class GameObject : Object
	{
		string objName;
		public override string name { get { return objName; } set { objName = value; } }
		public string tag = "Untagged";
		internal bool active = true, asset;
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; }

		public GameObject(string name = "GameObject")
		{
			objName = name;
			transform = new Transform();
			Attach(transform);
			Host.objects.Add(this);
		}

		void Attach(Component c) { c.gameObject = this; components.Add(c); }

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (active == value) return;
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy) Host.ActiveChanged(this, !was);
		}

		/// <summary>HOST: the scene adds components as a prefab holds them.</summary>
		public T AddComponent<T>() where T : Component, new()
		{
			// The new script is not awoken here: Awake and OnEnable wait for the next Host.Frame,
			// unlike Unity, which calls them at once on an active object.
			var c = new T();
			Attach(c);
			return c;
		}

		public T GetComponent<T>() where T : class
		{
			foreach (var c in components) if (c is T t && !c.destroyed) return t;
			return null;
		}

		/// <summary>Calls the named method, private too, on every script of this object, as Unity's SendMessage
		/// does; a method with one parameter gets <paramref name="value"/>.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (var c in components.ToArray())
			{
				if (!(c is MonoBehaviour)) continue;
				var m = Host.FindMethod(c.GetType(), methodName);
				// A method name that no script declares is skipped silently, whereas Unity's
				// SendMessage with its default RequireReceiver logs an error.
				if (m != null) Host.Call(c, m, m.GetParameters().Length == 1 ? new[] { value } : null);
			}
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Host.objects.FirstOrDefault(o => o.tag == tag && !o.destroyed && !o.asset && o.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
		public T GetComponentInParent<T>() where T : class
		{
			for (var t = transform; t != null; t = t.parent)
			{
				var c = t.gameObject.GetComponent<T>();
				if (c != null) return c;
			}
			return null;
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (this is MonoBehaviour mb && mb.awoken && gameObject.activeInHierarchy)
					Host.Message(mb, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		/// <summary>Calls the parameterless method after that many seconds on the frame clock, whether the
		/// script is still enabled or not.</summary>
		public void Invoke(string methodName, float time)
		{
			Host.invokes.Add((Time.time + time, this, methodName));
		}
	}

	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
		/// <summary>
		/// This is a plain stored value with no parent and no wrapping, so -90 reads back as -90;
		/// Unity's eulerAngles is the world rotation, returned in 0 to 360 (270).
		/// </summary>
		public Vector3 eulerAngles { get; set; }

		public Vector3 position
		{
			// World position is the sum of local positions up the parent chain, ignoring parent
			// scale and rotation, unlike Unity, which applies the parent's full transform.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				// Reparenting keeps localPosition, so the world position moves with the new
				// parent; Unity's parent setter keeps the world position instead.
				bool was = gameObject.activeInHierarchy;
				SetParent(value);
				if (was != gameObject.activeInHierarchy) Host.ActiveChanged(gameObject, !was);
			}
		}

		internal void SetParent(Transform value)
		{
			parentTransform?.children.Remove(this);
			parentTransform = value;
			value?.children.Add(this);
			gameObject.asset = value != null && value.gameObject.asset;
		}

		/// <summary>
		/// Only direct children with the exact name are searched, unlike Unity, which also follows
		/// a slash-separated path.
		/// </summary>
		public Transform FindChild(string childName) { return children.FirstOrDefault(c => c.name == childName); }

		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 right { get { return new Vector2(1, 0); } }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public static float Distance(Vector2 a, Vector2 b) { return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y)); }
		public static float Angle(Vector2 a, Vector2 b) { return Vector3.Angle(a, b); }
		public override string ToString() { return $"({x:F2}, {y:F2})"; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		// Unity compares vectors to within 1e-5.
		public static bool operator ==(Vector3 a, Vector3 b) { var d = a - b; return d.x * d.x + d.y * d.y + d.z * d.z < 1e-10f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object o) { return o is Vector3 v && v.x == x && v.y == y && v.z == z; }
		public override int GetHashCode() { return HashCode.Combine(x, y, z); }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public static float Angle(Vector3 a, Vector3 b)
		{
			float m = a.magnitude * b.magnitude;
			if (m < 1e-15f) return 0;
			double cos = Math.Clamp((a.x * b.x + a.y * b.y + a.z * b.z) / m, -1.0, 1.0);
			return (float)(Math.Acos(cos) * Mathf.Rad2Deg);
		}
		public static Vector3 Cross(Vector3 a, Vector3 b)
		{
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}
		public override string ToString() { return $"({x:F2}, {y:F2}, {z:F2})"; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public static class Mathf
	{
		public const float Rad2Deg = (float)(180.0 / Math.PI);
		public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
		public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }
		public static float Abs(float f) { return Math.Abs(f); }
	}

	public static class Random
	{
		/// <summary>
		/// The fixed seed gives the same sequence on every run, unlike Unity's random seed at
		/// start; Range below never returns max, while Unity's float Range can.
		/// </summary>
		static readonly System.Random rng = new System.Random(1);
		public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public static class Input
	{
		/// <summary>Device tilt; HOST sets it.</summary>
		public static Vector3 acceleration { get; set; }
		/// <summary>Pointer position in screen pixels; HOST sets it.</summary>
		public static Vector3 mousePosition { get; set; }
	}

	public static class PlayerPrefs
	{
		// Kept in memory: the engine's disk store is not rebuilt.
		internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue = 0) { return ints.TryGetValue(key, out var v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static void Save() { }
	}

	public static class Resources
	{
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
		public static Object Load(string path) { return assets.TryGetValue(path, out var o) ? o : null; }

		/// <summary>HOST: makes a built object the prefab at that path; it leaves the scene.</summary>
		public static void Register(string path, GameObject prefab)
		{
			prefab.transform.SetParent(null);
			Host.MarkAsset(prefab);
			assets[path] = prefab;
		}
	}

	public static class Application
	{
		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogException(Exception e) { Host.errors.Add(e); Console.WriteLine("Exception: " + e); }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	public class Collider : Component { public bool enabled { get; set; } = true; }
	public class Collider2D : Collider { }
	public class Renderer : Component { public bool enabled { get; set; } = true; }
	public class Rigidbody2D : Component
	{
		public bool isKinematic { get; set; }
		public void AddForce(Vector2 force) { }
	}
	public class ParticleSystem : Component
	{
		public void Play() { }
		public void Stop() { }
	}
	public class Animator : Behaviour
	{
		readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public void SetInteger(string name, int value) { ints[name] = value; }
		public int GetInteger(string name) { return ints.TryGetValue(name, out var v) ? v : 0; }
		/// <summary>
		/// SetTrigger ignores its name, and SetInteger only stores a value for GetInteger; no state
		/// machine runs, as it would in Unity's Animator.
		/// </summary>
		public void SetTrigger(string name) { }
	}
	public class AudioClip : Object { }
	public class AudioSource : Behaviour
	{
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
	}

	public class Camera : Behaviour
	{
		static Camera mainCamera;
		public static Camera main
		{
			get
			{
				// A camera is created on first use, so main is never null here; Unity returns null
				// when no enabled camera is tagged MainCamera.
				if (mainCamera == null) mainCamera = new GameObject("Main Camera").AddComponent<Camera>();
				return mainCamera;
			}
		}
		/// <summary>Screen pixels map one to one onto world x and y; z is the given depth in front of the camera.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 p) { return new Vector3(p.x, p.y, transform.position.z + p.z); }
	}

	/// <summary>HOST: the engine's own loop and scene, which Unity runs and a test or the example drives here.</summary>
	public static class Host
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<GameObject> pendingDestroy = new List<GameObject>();
		internal static readonly List<(float due, MonoBehaviour target, string method)> invokes = new List<(float, MonoBehaviour, string)>();
		internal static readonly List<Exception> errors = new List<Exception>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>Exceptions the scripts threw; Unity logs them and the frame goes on.</summary>
		public static IReadOnlyList<Exception> Errors { get { return errors; } }

		/// <summary>Empties the scene, PlayerPrefs, Resources, input and the clock.</summary>
		public static void Reset()
		{
			foreach (var go in objects.Concat(Resources.assets.Values.OfType<GameObject>()).ToList()) Mark(go);
			objects.Clear(); pendingDestroy.Clear(); invokes.Clear(); errors.Clear();
			PlayerPrefs.ints.Clear(); Resources.assets.Clear();
			Input.acceleration = Vector3.zero; Input.mousePosition = Vector3.zero;
			Time.time = 0; Time.deltaTime = 0;
			LeanTween.Clear();
			FB.Clear();
		}

		/// <summary>One frame: new scripts are awoken, enabled and started, then Update, due Invokes, tweens and
		/// destruction, in that order.</summary>
		public static void Frame(float deltaTime = 1f / 60f)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			foreach (var mb in Live()) if (!mb.awoken) { mb.awoken = true; Message(mb, "Awake"); if (mb.enabled) Message(mb, "OnEnable"); }
			foreach (var mb in Live()) if (!mb.started && mb.enabled && mb.awoken) { mb.started = true; Message(mb, "Start"); }
			foreach (var mb in Live()) if (mb.started && mb.enabled) Message(mb, "Update");
			foreach (var inv in invokes.Where(i => i.due <= Time.time + 1e-4f).ToList())
			{
				invokes.Remove(inv);
				if (inv.target) Message(inv.target, inv.method);
			}
			LeanTween.Tick(deltaTime);
			foreach (var go in pendingDestroy.ToList()) DestroyNow(go);
			pendingDestroy.Clear();
		}

		/// <summary>Runs frames for that many seconds.</summary>
		public static void Run(float seconds, float deltaTime = 1f / 60f)
		{
			for (float t = 0; t < seconds - 1e-5f; t += deltaTime) Frame(deltaTime);
		}

		/// <summary>What the 2D physics would send when <paramref name="other"/> enters the trigger on <paramref name="target"/>.</summary>
		public static void Trigger(GameObject target, Collider2D other) { target.SendMessage("OnTriggerEnter2D", other); }

		static List<MonoBehaviour> Live()
		{
			return objects.Where(o => !o.destroyed && !o.asset && o.activeInHierarchy)
				.SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(m => !m.destroyed).ToList();
		}

		internal static MethodInfo FindMethod(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out var m)) return m;
			for (var t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
			return methods[(type, name)] = m;
		}

		internal static void Message(MonoBehaviour mb, string name)
		{
			var m = FindMethod(mb.GetType(), name);
			if (m != null && m.GetParameters().Length == 0) Call(mb, m, null);
		}

		internal static void Call(object target, MethodInfo m, object[] args)
		{
			try { m.Invoke(target, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
		}

		/// <summary>Awake on a first activation, then OnEnable or OnDisable for every enabled script under <paramref name="go"/> whose
		/// activeInHierarchy just changed.</summary>
		internal static void ActiveChanged(GameObject go, bool nowActive)
		{
			if (go.asset) return;
			foreach (var mb in go.components.OfType<MonoBehaviour>().ToList())
			{
				if (nowActive && !mb.awoken) { mb.awoken = true; Message(mb, "Awake"); }
				else if (!mb.awoken) continue;
				if (mb.enabled) Message(mb, nowActive ? "OnEnable" : "OnDisable");
			}
			foreach (Transform child in go.transform)
				if (child.gameObject.activeSelf) ActiveChanged(child.gameObject, nowActive);
		}

		internal static void MarkAsset(GameObject go)
		{
			go.asset = true;
			foreach (Transform child in go.transform) MarkAsset(child.gameObject);
		}

		static void DestroyNow(GameObject go)
		{
			if (go.destroyed) return;
			if (go.activeInHierarchy) ActiveChanged(go, false);
			go.transform.SetParent(null);
			Mark(go);
		}

		static void Mark(GameObject go)
		{
			foreach (Transform child in go.transform) Mark(child.gameObject);
			go.destroyed = true;
			foreach (var c in go.components) c.destroyed = true;
			objects.Remove(go);
		}

		/// <summary>Copies the object with its children and components; fields that pointed inside the
		/// original point at the copies, and the copy's scripts are enabled at once, as in Unity.</summary>
		internal static GameObject Clone(GameObject original)
		{
			var map = new Dictionary<Object, Object>();
			var copy = CloneTree(original, null, map);
			foreach (var pair in map)
				if (pair.Value is Component c && !(c is Transform)) Remap(c, map);
			if (copy.activeInHierarchy) ActiveChanged(copy, true);
			return copy;
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject(src.name) { tag = src.tag, active = src.active };
			go.transform.SetParent(parent);
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localScale = src.transform.localScale;
			go.transform.eulerAngles = src.transform.eulerAngles;
			map[src] = go;
			map[src.transform] = go.transform;
			foreach (var c in src.components)
			{
				if (c is Transform) continue;
				var cc = (Component)RuntimeHelpers.GetUninitializedObject(c.GetType());
				// Every instance field is copied, including private and unserialized ones, while
				// Unity's Instantiate copies only serialized fields and leaves the rest at their
				// initial values.
				foreach (var f in Fields(c.GetType())) f.SetValue(cc, f.GetValue(c));
				cc.gameObject = go;
				if (cc is MonoBehaviour mb) mb.awoken = mb.started = false;
				go.components.Add(cc);
				map[c] = cc;
			}
			foreach (Transform child in src.transform) CloneTree(child.gameObject, go.transform, map);
			return go;
		}

		static IEnumerable<FieldInfo> Fields(Type type)
		{
			for (var t = type; t != null && t != typeof(object); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					yield return f;
		}

		static void Remap(Component c, Dictionary<Object, Object> map)
		{
			foreach (var f in Fields(c.GetType()))
			{
				var v = f.GetValue(c);
				if (v is Delegate) f.SetValue(c, null);
				else if (v is Object o && map.TryGetValue(o, out var m)) f.SetValue(c, m);
				else if (v is Array a)
				{
					var na = (Array)a.Clone();
					for (int i = 0; i < na.Length; i++)
						if (na.GetValue(i) is Object e && map.TryGetValue(e, out var me)) na.SetValue(me, i);
					f.SetValue(c, na);
				}
				else if (v is IDictionary d)
				{
					var nd = (IDictionary)Activator.CreateInstance(v.GetType());
					foreach (DictionaryEntry e in d) nd[e.Key] = e.Value;
					f.SetValue(c, nd);
				}
				else if (v is IList list && v.GetType().IsGenericType)
				{
					var nl = (IList)Activator.CreateInstance(v.GetType());
					foreach (var e in list) nl.Add(e is Object eo && map.TryGetValue(eo, out var me) ? me : e);
					f.SetValue(c, nl);
				}
			}
		}
	}
}
