// Stand-in for the Unity engine: a plain engine with the members that the game's scripts, the host
// example and the tests call. It renders nothing and plays no sound; its frame loop, coroutines,
// messages and scene loading behave as Unity's do for these scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3 normalized { get { float length = (float)Math.Sqrt(Dot(this, this)); return length > 1e-5f ? this / length : new Vector3(0, 0, 0); } }
		internal static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		internal static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
		/// <summary>
		/// Unity prints vectors with a fixed number of decimals. This stub rounds to two places and
		/// drops trailing zeros, so a y of 3.2 prints as 3.2 and a zero as 0.
		/// </summary>
		public override string ToString() => $"({Text(x)}, {Text(y)}, {Text(z)})";
		internal static string Text(float f) => (Math.Round(f, 2) + 0.0).ToString("0.##");
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		// As in Unity: about Z first, then X, then Y
		public static Quaternion Euler(float x, float y, float z) => Axis(new Vector3(0, 1, 0), y) * Axis(new Vector3(1, 0, 0), x) * Axis(new Vector3(0, 0, 1), z);
		public static Quaternion Euler(Vector3 euler) => Euler(euler.x, euler.y, euler.z);
		static Quaternion Axis(Vector3 axis, float degrees)
		{
			double half = degrees * Math.PI / 360;
			Vector3 v = axis * (float)Math.Sin(half);
			return new Quaternion(v.x, v.y, v.z, (float)Math.Cos(half));
		}

		public Vector3 eulerAngles => new Vector3(
			Degrees(Math.Asin(Math.Clamp(2 * (w * x - y * z), -1, 1))),
			Degrees(Math.Atan2(2 * (w * y + x * z), 1 - 2 * (x * x + y * y))),
			Degrees(Math.Atan2(2 * (w * z + x * y), 1 - 2 * (x * x + z * z))));
		static float Degrees(double radians) { double d = Math.Round(radians * 180 / Math.PI, 4) % 360; return (float)(d < 0 ? d + 360 : d); }

		internal Quaternion Normalized()
		{
			float length = (float)Math.Sqrt(x * x + y * y + z * z + w * w);
			return length > 1e-5f ? new Quaternion(x / length, y / length, z / length, w / length) : identity;
		}
		internal Quaternion Inverse() => new Quaternion(-x, -y, -z, w);

		public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
		{
			t = Math.Clamp(t, 0, 1);
			float sign = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0 ? -1 : 1;
			return new Quaternion(a.x + (sign * b.x - a.x) * t, a.y + (sign * b.y - a.y) * t, a.z + (sign * b.z - a.z) * t, a.w + (sign * b.w - a.w) * t).Normalized();
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(u, v) * 2;
			return v + t * q.w + Vector3.Cross(u, t);
		}
		/// <summary>
		/// Unity prints the four components x, y, z and w. This stub prints the Euler angles in
		/// degrees instead, for example (0, 90, 0) for a quarter turn about Y.
		/// </summary>
		public override string ToString() => eulerAngles.ToString();
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color black => new Color(0, 0, 0);
		public static Color white => new Color(1, 1, 1);
		public static Color cyan => new Color(0, 1, 1);
		public static Color operator +(Color c, Color d) => new Color(c.r + d.r, c.g + d.g, c.b + d.b, c.a + d.a);
		public static Color operator -(Color c, Color d) => new Color(c.r - d.r, c.g - d.g, c.b - d.b, c.a - d.a);
		public static Color operator *(Color c, float f) => new Color(c.r * f, c.g * f, c.b * f, c.a * f);
		public static Color operator /(Color c, float f) => new Color(c.r / f, c.g / f, c.b / f, c.a / f);
		public override string ToString() => $"RGBA({Vector3.Text(r)}, {Vector3.Text(g)}, {Vector3.Text(b)}, {Vector3.Text(a)})";
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Transform transform;
		public Collider collider;
	}

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum Space { World, Self }
	public enum KeyCode { Escape, Menu }
	public enum RuntimePlatform { LinuxEditor, WindowsEditor, Android, IPhonePlayer }

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Object
	{
		public string name;
		internal bool destroyed;

		// Takes effect at the end of the frame
		public static void Destroy(Object obj) => Frame.destroying.Add(obj);

		// As in Unity, a destroyed object equals null
		static bool Gone(Object o) => ReferenceEquals(o, null) || o.destroyed;
		public static bool operator ==(Object a, Object b) => Gone(a) ? Gone(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object other) => base.Equals(other);
		public override int GetHashCode() => base.GetHashCode();
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Frame.objects.Add(this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		/// <summary>
		/// Only the flag changes: unlike Unity, activating or deactivating calls no OnEnable or
		/// OnDisable.
		/// </summary>
		public void SetActive(bool value) => activeSelf = value;

		/// <summary>
		/// Unity calls Awake as soon as a script is added to an active object; here Awake waits for
		/// the next Frame.Step.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();

		// This object first, then its children, depth first
		public T GetComponentInChildren<T>()
		{
			// Unlike Unity, whose default skips inactive objects, this also searches inactive
			// children and returns components of an inactive object.
			T own = GetComponent<T>();
			if (own != null) return own;
			foreach (Transform child in transform.children)
			{
				T found = child.gameObject.GetComponentInChildren<T>();
				if (found != null) return found;
			}
			return default;
		}

		// Active objects only
		public static GameObject Find(string name) => Frame.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

		public void SendMessage(string methodName, object value = null)
		{
			if (!Send(methodName, value)) Debug.Log($"SendMessage {methodName} has no receiver!");
		}

		// Calls the method on each script of this object, private ones too; one that returns
		// IEnumerator is started as a coroutine
		internal bool Send(string methodName, object value)
		{
			bool received = false;
			foreach (MonoBehaviour script in GetComponents<MonoBehaviour>())
			{
				MethodInfo method = script.GetType().GetMethod(methodName, Frame.AnyInstance);
				if (method == null) continue;
				received = true;
				if (Frame.Call(script, method, method.GetParameters().Length == 0 ? null : new[] { value }) is IEnumerator routine)
					script.StartCoroutine(routine);
			}
			return received;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();

		// This object first, then its parents
		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				T found = t.gameObject.GetComponent<T>();
				if (found != null) return found;
			}
			return default;
		}

		public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);
	}

	// World values are the parent's times the local ones; there is no scale
	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		Quaternion local = Quaternion.identity;
		public Vector3 localPosition;

		// Assigned rotations are normalised, as Unity does
		public Quaternion localRotation { get => local; set => local = value.Normalized(); }

		// Keeps the world position and rotation, as Unity does
		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent == null ? value : parent.rotation.Inverse() * (value - parent.position);
		}

		public Quaternion rotation
		{
			get => parent == null ? local : parent.rotation * local;
			set => localRotation = parent == null ? value : parent.rotation.Inverse() * value.Normalized();
		}

		public Vector3 forward => rotation * new Vector3(0, 0, 1);
		public Vector3 right => rotation * new Vector3(1, 0, 0);

		public void Rotate(Vector3 eulers, Space relativeTo = Space.Self)
		{
			if (relativeTo == Space.Self) localRotation = local * Quaternion.Euler(eulers);
			else rotation = Quaternion.Euler(eulers) * rotation;
		}
		public void Rotate(float xAngle, float yAngle, float zAngle) => Rotate(new Vector3(xAngle, yAngle, zAngle));

		// In this transform's own space
		public void Translate(Vector3 translation) => position = position + rotation * translation;

		public void LookAt(Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			if (Vector3.Dot(d, d) < 1e-10f) return;
			double yaw = Math.Atan2(d.x, d.z), pitch = -Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z));
			rotation = Quaternion.Euler((float)(pitch * 180 / Math.PI), (float)(yaw * 180 / Math.PI), 0);
		}
	}

	public class RectTransform : Transform { }

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field here: unlike Unity, changing it calls no OnEnable or OnDisable, and the
		/// frame loop just skips disabled scripts.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void StartCoroutine(IEnumerator routine) => Frame.Run(this, routine);
		public void StartCoroutine(string methodName) => StartCoroutine((IEnumerator)GetType().GetMethod(methodName, Frame.AnyInstance, Type.EmptyTypes).Invoke(this, null));
	}

	public class Material
	{
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color> { ["_Color"] = Color.white };
		public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
		public Color GetColor(string name) => colors.TryGetValue(name, out Color c) ? c : default;
		public void SetColor(string name, Color value) => colors[name] = value;
		public override string ToString() => string.Join(", ", colors.Select(c => c.Key + " " + c.Value));
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class SpriteRenderer : Renderer
	{
		public Color color = Color.white;
	}

	public class CanvasRenderer : Component
	{
		float alpha = 1;
		public float GetAlpha() => alpha;
		public void SetAlpha(float alpha) => this.alpha = alpha;
	}

	public class Light : Behaviour
	{
		public Color color = Color.white;
	}

	// No sound comes out: a played source counts as playing for one second of game time, or until
	// Stop when it loops
	public class AudioSource : Behaviour
	{
		public bool loop;
		float playedAt = -1;
		public bool isPlaying => playedAt >= 0 && (loop || Time.time - playedAt < 1f);
		public void Play() => playedAt = Time.time;
		public void Stop() => playedAt = -1;
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class CapsuleCollider : Collider { }

	// Each frame moves its object by velocity times deltaTime: no gravity, no collisions
	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class Camera : Behaviour
	{
		public static Camera main => Frame.objects
			.Where(o => o.tag == "MainCamera" && o.activeInHierarchy)
			.Select(o => o.GetComponent<Camera>())
			.FirstOrDefault(c => c != null && c.enabled);

		// A pinhole camera with a 60 degree vertical view over a 1920 x 1080 screen
		public Ray ScreenPointToRay(Vector3 pos)
		{
			float focal = 540f / (float)Math.Tan(Math.PI / 6);
			return new Ray(transform.position, transform.rotation * new Vector3((pos.x - 960) / focal, (pos.y - 540) / focal, 1));
		}
	}

	public static class Physics
	{
		// The nearest enabled collider of an active object whose position the ray passes within
		// half a unit, ahead of the origin
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = default;
			float nearest = float.MaxValue;
			Vector3 d = direction.normalized;
			foreach (GameObject o in Frame.objects.Where(o => o.activeInHierarchy))
				foreach (Collider c in o.GetComponents<Collider>().Where(c => c.enabled))
				{
					Vector3 to = o.transform.position - origin;
					float along = Vector3.Dot(to, d);
					Vector3 miss = to - d * along;
					if (along > 0 && along < nearest && Vector3.Dot(miss, miss) <= 0.25f)
					{
						nearest = along;
						hitInfo = new RaycastHit { transform = o.transform, collider = c };
					}
				}
			return hitInfo.collider != null;
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Application
	{
		public static int targetFrameRate = -1;
		/// <summary>
		/// Writable here so the host can pose as Android; in Unity it is read-only and reports the
		/// real platform.
		/// </summary>
		public static RuntimePlatform platform = RuntimePlatform.LinuxEditor;
	}

	// What the host sets: the keys held, the axes and the touches
	public static class Input
	{
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static readonly List<Touch> touches = new List<Touch>();
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		public static bool GetKey(KeyCode key) => keys.Contains(key);
		public static bool GetKeyDown(KeyCode key) => keys.Contains(key) && !held.Contains(key);
		/// <summary>
		/// An axis never set reads 0 here, whereas Unity throws ArgumentException for an axis that
		/// is not set up.
		/// </summary>
		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0f;
		public static int touchCount => touches.Count;
		public static Touch GetTouch(int index) => touches[index];
	}

	public static class Time
	{
		public static float time { get; internal set; }
		/// <summary>
		/// Fixed per frame here, 1/60 unless a positive targetFrameRate is set (30 gives 1/30),
		/// whereas Unity measures each frame's real duration. Time.time grows by this step after
		/// LateUpdate.
		/// </summary>
		public static float deltaTime => Application.targetFrameRate > 0 ? 1f / Application.targetFrameRate : 1f / 60;
	}

	public static class Mathf
	{
		public static float Abs(float f) => Math.Abs(f);
		public static float MoveTowards(float current, float target, float maxDelta) =>
			Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
	}

	// The engine's frame loop: the host runs it a frame at a time
	public static class Frame
	{
		internal const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroying = new List<Object>();
		internal static string loading;
		static readonly List<(MonoBehaviour owner, IEnumerator routine, float until, int frame)> routines = new List<(MonoBehaviour, IEnumerator, float, int)>();
		static int count;

		// Awake, Start, physics, Update, coroutines, LateUpdate, then what Destroy and LoadScene asked for
		public static void Step()
		{
			count++;
			foreach (MonoBehaviour s in Scripts().Where(s => !s.awoken))
			{
				s.awoken = true;
				Call(s, "Awake");
			}
			foreach (MonoBehaviour s in Scripts().Where(s => s.enabled && !s.started))
			{
				s.started = true;
				Call(s, "Start");
			}
			foreach (GameObject o in objects.Where(o => o.activeInHierarchy).ToArray())
				foreach (Rigidbody body in o.GetComponents<Rigidbody>())
					o.transform.position += body.velocity * Time.deltaTime;
			foreach (MonoBehaviour s in Scripts()) Call(s, "Update");
			foreach (var r in routines.ToArray())
			{
				if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
				else if (r.frame < count && Time.time >= r.until)
				{
					routines.Remove(r);
					Run(r.owner, r.routine);
				}
			}
			foreach (MonoBehaviour s in Scripts()) Call(s, "LateUpdate");
			Time.time += Time.deltaTime;
			Input.held.Clear();
			Input.held.UnionWith(Input.keys);

			foreach (Object o in destroying.ToArray()) Remove(o);
			destroying.Clear();
			if (loading != null)
			{
				foreach (GameObject o in objects.ToArray()) Remove(o);
				routines.Clear();
				SceneManagement.SceneManager.Loaded(loading);
				loading = null;
			}
		}

		// The game goes to the background or comes back
		public static void Pause(bool paused)
		{
			foreach (GameObject o in objects.Where(o => o.activeInHierarchy).ToArray()) o.Send("OnApplicationPause", paused);
		}

		static MonoBehaviour[] Scripts() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>()).ToArray();

		static void Call(MonoBehaviour s, string name)
		{
			if (!s.gameObject.activeInHierarchy || (name != "Awake" && !(s.enabled && s.started))) return;
			MethodInfo method = s.GetType().GetMethod(name, AnyInstance, Type.EmptyTypes);
			if (method != null) Call(s, method, null);
		}

		// As in Unity, an exception in a script is logged and the frame goes on
		internal static object Call(object target, MethodInfo method, object[] args)
		{
			try { return method.Invoke(target, args); }
			catch (TargetInvocationException e) { Report(e.InnerException); return null; }
		}

		static void Report(Exception e) => Debug.Log($"{e.GetType().Name}: {e.Message} (in {e.TargetSite?.DeclaringType}.{e.TargetSite?.Name})");

		// Runs to the first yield; after null it goes on the next frame, after WaitForSeconds once
		// that much game time has passed
		internal static void Run(MonoBehaviour owner, IEnumerator routine)
		{
			bool more;
			try { more = routine.MoveNext(); }
			catch (Exception e) { Report(e); return; }
			if (more) routines.Add((owner, routine, routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0, count));
		}

		static void Remove(Object o)
		{
			if (o is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToArray()) Remove(child.gameObject);
				go.transform.parent?.children.Remove(go.transform);
				objects.Remove(go);
				foreach (Component c in go.components) c.destroyed = true;
			}
			else if (o is Component c) c.gameObject.components.Remove(c);
			o.destroyed = true;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single, Additive }

	public struct Scene
	{
		public string name;
	}

	// At the end of the frame every object is destroyed, the scene becomes the active one, and
	// sceneLoaded is raised for the host to build its objects
	public static class SceneManager
	{
		static Scene active;
		public static event Action<Scene, LoadSceneMode> sceneLoaded;
		public static Scene GetActiveScene() => active;
		/// <summary>
		/// The mode is ignored: every load acts as Single and destroys all objects, whereas Unity's
		/// Additive keeps them.
		/// </summary>
		public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) => Frame.loading = sceneName;

		internal static void Loaded(string sceneName)
		{
			active = new Scene { name = sceneName };
			sceneLoaded?.Invoke(active, LoadSceneMode.Single);
		}
	}
}

namespace UnityEngine.Events
{
	public class UnityEvent<T0>
	{
		readonly List<Action<T0>> listeners = new List<Action<T0>>();
		public void AddListener(Action<T0> call) => listeners.Add(call);
		public void Invoke(T0 arg0) { foreach (Action<T0> listener in listeners.ToArray()) listener(arg0); }
	}
}

namespace UnityEngine.UI
{
	public class Toggle : MonoBehaviour
	{
		bool on;
		public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();

		// A new value raises onValueChanged
		public bool isOn
		{
			get => on;
			set { if (on == value) return; on = value; onValueChanged.Invoke(value); }
		}
	}
}

namespace UnityEngine.VR
{
	public static class VRSettings
	{
		public static bool enabled;
	}
}

namespace UnityEngine.EventSystems
{
	public interface IEventSystemHandler { }
	public class PointerEventData { }
}
