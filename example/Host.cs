/*
 * Drives the stub engine from text commands. Main runs Start, which empties the static Input
 * state, reports the platform as Android and loads Splash; every line of standard input then goes
 * to Execute. The static constructor hooks sceneLoaded, so each load empties the shared named
 * table and refills it, either through Level1.Build or with a lone Splash object. Commands find
 * their objects through Named and that table. A line with too few words, a bad number or an
 * unknown key name prints "cannot read", and the loop goes on.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The host plays the engine's part: it loads the scene Splash, builds each scene's objects when the
// engine loads it, runs the frame loop and reads the player's commands from standard input, one a
// line, until the input ends.
public static class Host
{
	/// <summary>
	/// Holds the current scene's objects by name. It is emptied on every load, so a name from the
	/// previous scene then answers "no object named".
	/// </summary>
	public static readonly Dictionary<string, GameObject> named = new Dictionary<string, GameObject>();

	static Host()
	{
		SceneManager.sceneLoaded += (scene, mode) => {
			named.Clear();
			if (scene.name == "Level1") Level1.Build(named);
			else if (scene.name == "Splash") (named["Splash"] = new GameObject("Splash")).AddComponent<Splash>();
		};
	}

	public static void Main()
	{
		Start();
		string line;
		while ((line = Console.ReadLine()) != null) Execute(line);
	}

	// Loads Splash and runs the frames until Level1 has run its first
	public static void Start()
	{
		Input.axes.Clear();
		Input.keys.Clear();
		Input.touches.Clear();
		Application.platform = RuntimePlatform.Android;
		SceneManager.LoadScene("Splash");
		// LoadScene only takes effect at the end of a Step. So the first of these frames just
		// builds Splash, and its scripts first wake and start in the second.
		for (int i = 0; i < 3; i++) Frame.Step();
	}

	public static void Execute(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		try {
			switch (words[0]) {
				case "send": Named(words[1])?.SendMessage(words[2]); break;
				case "toggle":
					Toggle toggle = Named(words[1])?.GetComponent<Toggle>();
					if (toggle != null) toggle.isOn = !toggle.isOn;
					break;
				case "enter":
					GameObject trigger = Named(words[1]), who = Named(words.Length > 2 ? words[2] : "Player");
					if (trigger != null && who != null) trigger.SendMessage("OnTriggerEnter", who.GetComponent<Collider>());
					break;
				case "wait": Wait(Number(words[1])); break;
				case "key":
					// The key is held for exactly one frame, so GetKeyDown is true during that
					// frame. Clearing keys afterwards releases it before the next command.
					Input.keys.Add(Enum.Parse<KeyCode>(words[1]));
					Frame.Step();
					Input.keys.Clear();
					break;
				case "axis": Input.axes[words[1]] = Number(words[2]); break;
				// The first number is yaw about Y and the second is pitch about X; "head 90 0"
				// turns the forward axis from (0, 0, 1) to (1, 0, 0).
				case "head": GvrViewer.Instance.HeadPose.Orientation = Quaternion.Euler(Number(words[2]), Number(words[1]), 0); break;
				case "touch":
					Touch touch = new Touch { position = new Vector2(Number(words[1]), Number(words[2])), phase = TouchPhase.Began };
					Input.touches.Add(touch);
					Frame.Step();
					// Touch is a struct, so the changed phase has to be stored back into the list.
					// The Began frame already used one deltaTime, so "touch 960 540 1" at 60 fps
					// runs one Began frame and then 59 Stationary ones, while a touch with no
					// third number lasts one frame.
					touch.phase = TouchPhase.Stationary;
					Input.touches[0] = touch;
					Wait((words.Length > 3 ? Number(words[3]) : 0) - Time.deltaTime);
					Input.touches.Clear();
					break;
				case "pause": Frame.Pause(true); break;
				case "resume": Frame.Pause(false); break;
				case "show": Show(Named(words[1])); break;
				default: Console.WriteLine($"unknown command: {line}"); break;
			}
		}
		catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException) {
			Console.WriteLine($"cannot read: {line}");
		}
	}

	// Runs the frames of that much game time
	static void Wait(float seconds)
	{
		// Stopping once less than half a frame is left keeps float drift from adding a frame. At
		// 60 fps, "wait 1" runs 60 frames, "wait 0.01" runs one and "wait 0.005" runs none.
		for (float left = seconds; left > Time.deltaTime / 2; left -= Time.deltaTime) Frame.Step();
	}

	static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

	static GameObject Named(string name)
	{
		if (!named.TryGetValue(name, out GameObject o)) Console.WriteLine($"no object named {name}");
		else if (o == null) Console.WriteLine($"{name} is gone");
		else return o;
		return null;
	}

	// Whether the object is active, where it is, and each part's enabled flag and public values
	static void Show(GameObject o)
	{
		if (o == null) return;
		Console.WriteLine($"{o.name}: {(o.activeInHierarchy ? "active" : "inactive")}, position {o.transform.position}, rotation {o.transform.rotation}");
		Type[] engine = { typeof(UnityEngine.Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour) };
		foreach (Component part in o.GetComponents<Component>().Where(c => !(c is Transform))) {
			List<string> values = new List<string>();
			if (part is Behaviour behaviour) values.Add($"enabled {behaviour.enabled}");
			foreach (MemberInfo member in part.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance).Where(m => !engine.Contains(m.DeclaringType))) {
				object value = member is FieldInfo field ? field.GetValue(part) : member is PropertyInfo property ? property.GetValue(part) : null;
				if (value is UnityEngine.Object target) values.Add($"{member.Name} {(target == null ? "none" : target is Component c ? c.gameObject.name : target.name)}");
				else if (value is ValueType || value is string || value is Material) values.Add($"{member.Name} {value}");
			}
			Console.WriteLine($"  {part.GetType().Name}: {string.Join(", ", values)}");
		}
	}
}
