using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the game as the host does: example/'s scenes, its commands and the engine's frames.
static class Play
{
	public static string prefs;

	// A fresh game at the menu with its own saved scores, then scene `level` if one is given.
	public static void Start(int level = 0, string saved = "", bool android = false)
	{
		prefs = Path.GetTempFileName();
		File.WriteAllText(prefs, saved);
		Host.Out = s => { };
		Host.Start(android, prefs);
		if (level > 0) Do("load " + level, "frames 30");
	}

	public static bool Do(params string[] commands)
	{
		bool running = true;
		foreach (var c in commands) running = Host.Run(c);
		return running;
	}

	public static void Frames(int n) { Do("frames " + n); }
	public static void Click(string text) { Do("click " + text, "frames 2"); }
	public static bool Shows(string text) { return GUI.drawn.Any(d => d.text == text); }
	public static int Buttons { get { return GUI.drawn.Count(d => d.kind == "Button"); } }
	public static bool Heard(string sound) { return Host.log.Contains("sound: " + sound); }
	public static T Get<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
	public static Rollins Ball { get { return Get<Rollins>("Rollins"); } }
	public static Vector3 At { get { return Ball.transform.position; } }
	public static Vector3 Velocity { get { return Ball.rigidbody.velocity; } }

	// The ball bowling down the lane from z, as after Start Bowling.
	public static void BowlFrom(float z)
	{
		Do("goto Start Bowling", "frames 2");
		Ball.transform.position = new Vector3(0, 0.5f, z);
	}

	public static object Field(object o, string name)
	{
		return o.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(o);
	}
}
