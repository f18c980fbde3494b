// The host's part of the engine: starts the game at scene 0, runs frames and takes typed commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Host
{
	/// <summary>
	/// Replies to commands go here, and Start routes the engine's reports here too, so replacing
	/// Out redirects all of the host's output.
	/// </summary>
	public static Action<string> Out = Console.WriteLine;
	// Everything the engine reported since the start: scenes, sounds, exceptions.
	public static readonly List<string> log = new List<string>();

	const string help = "commands: frames N | press KEY | hold KEY | release KEY | axis NAME VALUE | touch | untouch | click TEXT | screen | state | goto NAME | load N | quit";

	public static void Start(bool android, string prefs)
	{
		log.Clear();
		Engine.Reset();
		Engine.build = Scenes.Build;
		Engine.sceneCount = Scenes.count;
		Engine.Log = s => { log.Add(s); Out(s); };
		Application.platform = android ? RuntimePlatform.Android : RuntimePlatform.LinuxPlayer;
		// Setting the path reads the file at once and drops any values loaded before, so a restart
		// begins from what the file holds.
		PlayerPrefs.path = prefs;
		// This first frame loads scene 0, which Reset queued, and then sends Start to that scene's
		// behaviours.
		Engine.Step();
	}

	// Runs one command; false once the game has ended.
	public static bool Run(string line)
	{
		// At most two parts, the command and the rest, so "axis Horizontal 0.5" gives "axis" and
		// "Horizontal 0.5".
		string[] w = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		string arg = w.Length > 1 ? w[1].Trim() : "";
		switch (w.Length == 0 ? "" : w[0])
		{
			case "": break;
			case "frames":
				// Stops early once a script quits; a missing or non-numeric count throws
				// FormatException, which Main answers with the help text.
				for (int i = int.Parse(arg); i > 0 && !Engine.quit; i--) Engine.Step();
				break;
			case "press": Input.Press(arg); break;
			case "hold": Input.Hold(arg); break;
			case "release": Input.Release(arg); break;
			case "axis":
				var a = arg.Split(' ');
				// Invariant culture makes "0.5" parse the same under every locale; a missing value
				// throws IndexOutOfRangeException and also gets the help text.
				Input.SetAxis(a[0], float.Parse(a[1], CultureInfo.InvariantCulture));
				break;
			case "touch": Input.SetTouch(true); break;
			case "untouch": Input.SetTouch(false); break;
			// Queued until the next frame's OnGUI, where a button with exactly this text consumes
			// it; otherwise the engine logs that there was nothing to click.
			case "click": GUI.click = arg; break;
			case "screen":
				// drawn holds only the last frame's drawing; grouping keeps one line per kind and
				// text, shown in the colour of its last drawing.
				foreach (var d in GUI.drawn.GroupBy(d => (d.kind, d.text)).Select(g => g.Last()))
					Out(d.kind + ": " + d.text + (d.color.ToString() == "white" ? "" : " (" + d.color + ")"));
				break;
			case "state": State(); break;
			case "goto":
				var to = GameObject.Find(arg);
				var ball = GameObject.Find("Rollins");
				if (to == null || ball == null) Out("no " + (ball == null ? "ball" : arg) + " in this scene");
				else ball.transform.position = to.transform.position;
				break;
			case "load": Application.LoadLevel(int.Parse(arg)); break;
			case "quit": Engine.quit = true; break;
			default: Out(help); break;
		}
		// Prefs reach the file whether the game ended by the quit command or by a script calling
		// Application.Quit during frames.
		if (Engine.quit) PlayerPrefs.Save();
		return !Engine.quit;
	}

	static void State()
	{
		var ball = GameObject.Find("Rollins");
		var r = ball ? ball.GetComponent<Rollins>() : null;
		if (r == null) { Out("no ball in this scene"); return; }
		Out("position " + ball.transform.position + " velocity " + ball.rigidbody.velocity + " scale " + ball.transform.localScale);
		// Lists every public instance field of Rollins whose type is primitive or an enum, with
		// its value read by reflection.
		Out(string.Join(" ", typeof(Rollins).GetFields(BindingFlags.Public | BindingFlags.Instance)
			.Where(f => f.FieldType.IsPrimitive || f.FieldType.IsEnum).Select(f => f.Name + "=" + f.GetValue(r))));
	}

	public static void Main(string[] args)
	{
		int p = Array.IndexOf(args, "--prefs");
		// The prefs file is the argument after --prefs, or a default name when that flag is absent
		// or is the last argument.
		Start(args.Contains("--android"), p >= 0 && p + 1 < args.Length ? args[p + 1] : "letsgetrollin.prefs");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			try
			{
				if (!Run(line)) return;
			}
			catch (FormatException) { Out(help); }
			catch (IndexOutOfRangeException) { Out(help); }
		}
		// Input that ends without quit still saves the prefs.
		PlayerPrefs.Save();
	}
}
