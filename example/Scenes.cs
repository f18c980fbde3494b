// The host's scenes, built in code: Unity scenes are engine assets, so each scene that the build
// order names is laid out here with the objects and names that the scripts look up. Fonts,
// textures and sounds are blank placeholders.
using System;
using System.Linq;
using UnityEngine;

public static class Scenes
{
	static readonly Font font = new Font("font"), smallFont = new Font("small font"), bigFont = new Font("big font");

	// Unity's build order: 0 menu; 2k-1 Cutscene k and 2k frame k for k = 1 to 10; 21 the ending;
	// 22 frame 11; 23 Cutscene11; 24 frame 12; 25 Cutscene12.
	public const int count = 26;

	/// <summary>
	/// Maps a build index to its scene: level 7 gives k = (7+1)/2 = 4 and, being odd, Cutscene4;
	/// level 8 gives frame 4; level 23 gives k = 23/2 = 11 and Cutscene11.
	/// </summary>
	public static string Build(int level)
	{
		if (level == 0) return Menu();
		if (level == 21) return Cutscene(typeof(CutsceneEnding), 'B');
		int k = level <= 20 ? (level + 1) / 2 : level / 2;
		if (level % 2 == 0) return Frame(k);
		// The cutscene class is looked up by name in the scripts' assembly; k of 1, 3, 4, 5, 9 or
		// 11 uses slot layout A.
		return Cutscene(typeof(Rollins).Assembly.GetType("Cutscene" + k), new[] { 1, 3, 4, 5, 9, 11 }.Contains(k) ? 'A' : 'B');
	}

	/// <summary>
	/// Position is set before the parent, and the parent setter here does not move the object, so
	/// x, y and z are world coordinates.
	/// </summary>
	static GameObject Obj(string name, float x, float y, float z, Transform parent = null, string tag = "Untagged")
	{
		var g = new GameObject(name) { tag = tag };
		g.transform.position = new Vector3(x, y, z);
		g.transform.parent = parent;
		return g;
	}

	static GameObject Box(string name, float x, float y, float z, float sx, float sy, float sz, bool trigger = false, Transform parent = null)
	{
		var g = Obj(name, x, y, z, parent);
		g.transform.localScale = new Vector3(sx, sy, sz);
		g.AddComponent<Collider>().isTrigger = trigger;
		return g;
	}

	/// <summary>
	/// The sound log names each source by its index among the object's AudioSources, in the order
	/// they are added here, starting at 0.
	/// </summary>
	static void Sounds(GameObject g, int n)
	{
		for (int i = 0; i < n; i++) g.AddComponent<AudioSource>();
	}

	/// <summary>
	/// Menu and frame scenes both get these two controllers; Scores carries the scoreController
	/// tag.
	/// </summary>
	static void Controllers()
	{
		var scores = Obj("Scores", 0, 0, 0, null, "scoreController");
		scores.AddComponent<ScoreController>();
		var level = Obj("Level Controller", 0, 0, 0);
		Sounds(level, 1);
		var lc = level.AddComponent<LevelController>();
		lc.font = font;
		lc.smallFont = smallFont;
	}

	static string Menu()
	{
		Controllers();
		var menu = Obj("Menu", 0, 0, 0);
		menu.AddComponent<Light>().intensity = 0.3f;
		var m = menu.AddComponent<Menu>();
		m.font = font;
		m.smallFont = smallFont;
		m.bigFont = bigFont;
		// The returned text is what the engine logs as the scene's name.
		return "menu";
	}

	// Character slots: A frames Rollins, Strikes, the lieutenant; B Strikes, Rollins, the lieutenant.
	static string Cutscene(Type script, char slots)
	{
		// Every cutscene gets the same cast and marker objects; only the script type and the order
		// of the camera's targets differ.
		var camera = Obj("Main Camera", 0, 2, -6);
		var rollins = Obj("Rollins", -2, 1, 0);
		var strikes = Obj("Strikes", 0, 1, 2);
		var lieutenant = Obj("Lieutenant", 18, 1, 0);
		Look(rollins, strikes);
		Look(strikes, rollins);
		Look(lieutenant, rollins);
		var cam = camera.AddComponent<CutsceneCamera>();
		cam.font = font;
		// Slot A makes Rollins target1 and Strikes target2, B swaps them; the lieutenant is
		// target3 either way.
		cam.target1 = (slots == 'A' ? rollins : strikes).transform;
		cam.target2 = (slots == 'A' ? strikes : rollins).transform;
		cam.target3 = lieutenant.transform;
		Obj("Strikes target", 0, 0, 1);
		Obj("LookUp", -2, 6, 2);
		Obj("LookDown", -2, -3, 2);
		Obj("LookLeft", -6, 1, 0);
		Obj("LookRight", 2, 1, 0);
		Obj("Spotlight", -2, 8, 0).AddComponent<Light>().intensity = 0;
		var scene = Obj("Cutscene", 0, 0, 0);
		Sounds(scene, 1);
		// The script type is known only at run time, so the generic AddComponent is built for it
		// by reflection.
		var c = (Component)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(script).Invoke(scene, null);
		// Each cutscene script needs public fields named rollins, strikes and lieutenant, or
		// GetField gives null and this throws; Awake for components added during a build waits
		// until Build returns, so these values are set by then.
		script.GetField("rollins").SetValue(c, rollins);
		script.GetField("strikes").SetValue(c, strikes);
		script.GetField("lieutenant").SetValue(c, lieutenant);
		var dialog = Obj("Dialog", 0, 0, 0).AddComponent<CutsceneDialog>();
		dialog.font = font;
		dialog.dialog = new[] { Line(1, "(first line of the scene)"), Line(6, "(second line)"), Line(12, "(third line)") };
		return script.Name;
	}

	static myDialog Line(int time, string text) { return new myDialog { time = time, text = text }; }

	static void Look(GameObject who, GameObject at)
	{
		who.AddComponent<LookAtObject>().target = at.transform;
	}

	static string Frame(int k)
	{
		Controllers();
		// Frames 1 to 12 share this layout; only k = 10 adds a final force field and swaps the
		// king pin for a czar pin.
		var spawn = Obj("Initial Spawn", 0, 1, 0);
		var midway = Obj("Midway Spawn", 0, 1, 52);
		var camera = Obj("Main Camera", 0, 5, -2);
		// The fade plane is a child of the camera, so moving the camera carries it along; its
		// colour starts fully transparent.
		var fade = Obj("Fade Plane", 0, 5, -1.5f, camera.transform);
		fade.AddComponent<Renderer>().material.color = new Color(0, 0, 0, 0);

		// Named Rollins, which is the name the host's goto and state commands look up.
		var ball = Obj("Rollins", 0, 0.5f, 0, null, "Player");
		ball.AddComponent<Rigidbody>();
		ball.AddComponent<Collider>();
		Sounds(ball, 6);
		var r = ball.AddComponent<Rollins>();
		r.initialSpawn = spawn.transform;
		r.midwaySpawn = midway.transform;
		r.mainCamera = camera.transform;
		r.font = font;
		r.bigFont = bigFont;
		r.rollinsIcon = new Texture2D("rollins icon");
		// The script's default of 1 would barely move the ball; this bowls it at about 5 a second.
		r.rollForce = 1000;
		ball.AddComponent<InitialSpawn>().target = spawn.transform;
		var cs = camera.AddComponent<CameraScript>();
		cs.prefabRollins = ball.transform;
		cs.fadePlane = fade.transform;

		var pc = Obj("Pin Controller", 0, 0, 0);
		Sounds(pc, 2);
		var pins = pc.AddComponent<PinController>();
		var faces = Enumerable.Range(1, 10).Select(i => new Texture("face" + i)).ToArray();
		(pins.face1, pins.face2, pins.face3, pins.face4, pins.face5) = (faces[0], faces[1], faces[2], faces[3], faces[4]);
		(pins.face6, pins.face7, pins.face8, pins.face9, pins.face10) = (faces[5], faces[6], faces[7], faces[8], faces[9]);
		pins.pinIcon = new Texture2D("pin icon");
		pins.font = font;
		foreach (var name in new[] { "Extra Life Display", "Strike X Display" })
		{
			var d = Obj(name, 0, 2, 0);
			// With a renderer, the engine sends this display OnBecameVisible and OnBecameInvisible
			// as it is switched on and off.
			d.AddComponent<Renderer>();
			Sounds(d, 1);
			d.AddComponent<DisplayOverHead>().prefabRollins = ball.transform;
		}
		foreach (var name in new[] { "Yellow Smoke", "Black Smoke" })
		{
			var s = Obj(name, 0, 0, 0);
			s.AddComponent<ParticleEmitter>().emit = false;
			s.AddComponent<PowerupEffect>().prefabRollins = ball.transform;
		}

		// The lane along +z: floor, then the zones the ball rolls through.
		Box("Floor", 0, -0.5f, 39.5f, 12, 1, 89);
		// The first floor spans z -5 to 84 (centre 39.5, length 89); the zones sit every 6 from 4
		// to 56.
		Zone<SoundCollider>("Sound Collider", 4).dialog = "(voice line)";
		Zone<StartBowling>("Start Bowling", 8);
		Zone<StartHighJump>("Start High Jump", 14);
		Zone<StopPowerups>("Stop Powerups", 20);
		Zone<StartFastBowling>("Start Fast Bowling", 26);
		Zone<StopPowerups>("Stop Powerups", 32);
		Zone<StartJumpless>("Start Jumpless", 38);
		Zone<StopPowerups>("Stop Powerups", 44);
		// The midway point alone among the zones gets a renderer, so it receives the visibility
		// messages.
		Zone<MidwayPoint>("Midway Point", 50).gameObject.AddComponent<Renderer>();
		Zone<StartBigBowling>("Start Big Bowling", 56);
		// Two rails 3 apart that only the big ball spans; below them nothing.
		Box("Rail", -1.5f, -0.5f, 94, 1.2f, 1, 20);
		// Each rail is 1.2 wide, so the opening between their inner edges at x = -0.9 and 0.9 is
		// 1.8; the rails run from z 84 to 104.
		Box("Rail", 1.5f, -0.5f, 94, 1.2f, 1, 20);
		// This short floor covers z 104 to 112, and the powerups stop at its far end.
		Box("Floor", 0, -0.5f, 108, 12, 1, 8);
		Zone<StopPowerups>("Stop Powerups", 108);
		// A gap from 112 to 136 that a moving platform crosses.
		var platform = Box("Moving Platform", 0, -0.5f, 116, 6, 1, 8);
		// The trigger is a child of the platform, so moving the platform moves the trigger and,
		// through it, both lights; the platform covers z 112 to 120.
		var trigger = Box("Platform Trigger", 0, 1, 116, 6, 2, 8, true, platform.transform);
		trigger.tag = "movingFloor";
		Sounds(trigger, 1);
		trigger.AddComponent<MovingPlatform>();
		for (int i = 0; i < 2; i++) Obj("Platform Light", 2 * i - 1, 2, 116, trigger.transform).AddComponent<Light>();
		// The last floor spans z 136 to 292 and holds the portal exit at 212 and every pin group.
		Box("Floor", 0, -0.5f, 214, 12, 1, 156);

		var gateway = Obj("Gateway", 4.5f, 1, 142);
		gateway.AddComponent<Light>();
		Sounds(gateway, 1);
		var portal = Box("Portal", -4.5f, 1, 142, 2, 2, 2, true);
		gateway.AddComponent<GatewayActivator>().portal = portal.transform;
		portal.AddComponent<ParticleEmitter>();
		Sounds(portal, 1);
		var p = portal.AddComponent<Portal>();
		// One gateway is built here, matching the one needed.
		p.gatewaysNeeded = 1;
		p.destination = Obj("Portal Exit", 0, 1, 212).transform;
		var gd = Obj("Gateway Dialog", 0, 0, 0);
		Sounds(gd, 3);
		var dialog = gd.AddComponent<GatewayDialog>();
		dialog.font = font;
		dialog.dialog = new[] { "(gateway line 1)", "(gateway line 2)", "(gateway line 3)" };
		// The red pin group has a single pin, so the returned last pin is that pin, and it gets
		// the gateway as its target.
		Group("Red Pin Group", "Untagged", null, true, "redpin", 140).gatewayTarget = gateway.transform;

		// Thirty pins 1.5 apart, from z 146 to 146 + 1.5 × 29 = 189.5.
		Group("Pins", "Untagged", null, true, "pin", Enumerable.Range(0, 30).Select(i => 146 + 1.5f * i).ToArray());
		var hidden = Group("Hidden Pins", "Untagged", null, false, "pin", 258, 260, 262);
		// Group returns a pin whose parent is its group, so the force field gets the Hidden Pins
		// group, whose pins start unspawned.
		Field("Force Field", 202, false, hidden.transform.parent);
		// Find sees only live objects, so the field has to exist before this line, as it does.
		Group("Red Group", "redgroup", GameObject.Find("Force Field").transform, true, "pin", 194, 196, 198);
		if (k == 10)
		{
			Field("Final Field", 271, true, null);
			Group("Red Group 2", "redgroup", GameObject.Find("Final Field").transform, true, "pin", 266, 267.5f, 269);
		}
		// Bowling stops at z 274, just before the king pin at 274.6.
		Zone<StopBowling>("Stop Bowling", 274);
		if (k == 10) Group("Czar Pin Group", "Untagged", null, true, "czarpin", 279);
		else Group("King Pin Group", "Untagged", null, true, "kingpin", 274.6f);
		return "frame " + k;
	}

	static T Zone<T>(string name, float z) where T : Component, new()
	{
		// A trigger 12 wide, 2 high and 2 deep across the whole lane, with one sound; the
		// component is returned so the caller can set its fields.
		var g = Box(name, 0, 1, z, 12, 2, 2, true);
		Sounds(g, 1);
		return g.AddComponent<T>();
	}

	static void Field(string name, float z, bool final, Transform pins)
	{
		var f = Obj(name, 0, 2, z);
		f.AddComponent<Light>().intensity = 2;
		Sounds(f, 3);
		var ff = f.AddComponent<ForceField>();
		ff.finalField = final;
		ff.pingroup = pins;
		ff.font = font;
		ff.dialog = "(taunt)";
	}

	// A PinGroup and its pins in a row along the lane; returns the last pin.
	static Pin Group(string name, string tag, Transform field, bool spawned, string pinTag, params float[] at)
	{
		// at must hold at least one position; the group object sits at the first.
		var g = Obj(name, 0, 0, at[0], null, tag);
		var group = g.AddComponent<PinGroup>();
		group.spawned = spawned;
		group.forcefieldTarget = field;
		Pin pin = null;
		foreach (var z in at)
		{
			// Plain pins are named Pin; others take the group name without " Group", so "King Pin
			// Group" gives "King Pin".
			var p = Box(pinTag == "pin" ? "Pin" : name.Replace(" Group", ""), 0, 0.6f, z, 0.6f, 1.2f, 0.6f, false, g.transform);
			p.tag = pinTag;
			p.AddComponent<Rigidbody>();
			Sounds(p, 2);
			p.AddComponent<Renderer>().materials = new[] { new Material(), new Material() };
			pin = p.AddComponent<Pin>();
		}
		return pin;
	}
}
