using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static, so the tests run one at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game as the example does, then feeds it the player's commands
public abstract class GameTest
{
	protected GameTest() => Host.Start();

	protected static void Run(params string[] lines)
	{
		foreach (string line in lines) Host.Execute(line);
	}

	// What the game printed while it ran these commands
	protected static string Log(params string[] lines)
	{
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try { Run(lines); }
		finally { Console.SetOut(console); }
		return log.ToString();
	}

	// The gaze pointer on an object for that long, then off it
	protected static void Gaze(string name, string seconds = "1.5") => Run($"send {name} Activaterecticle", $"wait {seconds}", $"send {name} Deactivatereticle");

	protected static void TakeKey()
	{
		Gaze("FlashlightGround");
		Gaze("Key");
	}

	protected static GameObject O(string name) => Host.named[name];
	protected static T Get<T>(string name) => O(name).GetComponent<T>();
	protected static AudioSource Sound(string name, int index = 0) => O(name).GetComponents<AudioSource>()[index];
	protected static Vector3 Position(string name) => O(name).transform.position;
	protected static Vector3 Angles(string name) => O(name).transform.rotation.eulerAngles;
	protected static bool Active(string name) => O(name).activeInHierarchy;
}
