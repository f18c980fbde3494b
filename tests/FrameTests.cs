/*
 * Plays the first bowling frame, scene 2, and a few later scenes through the Play helpers. The
 * tests cover the title and counters, steering and jumping, pausing, falling, power-ups, pins and
 * their rewards, the gateway, force fields, the platform, captions and the camera. Most tests
 * place the ball with goto commands or BowlFrom, run a set number of frames, and then read game
 * state, drawn GUI and the sound log.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class FrameTests
{
	[Fact]
	public void FrameShowsItsTitleForFifteenSecondsAndTheCounters()
	{
		Start(2);
		Assert.True(Shows("Frame 1:") && Shows("King Pin Lanes"));
		Assert.True(Shows("2") && Shows("0") && Shows("[rollins icon]") && Shows("[pin icon]"));
		// With Start's 30 frames this reaches 730 frames, 14.6 seconds at 50 a second, so the
		// title is still up; 30 more make 15.2 seconds and it must be gone.
		Frames(700);
		Assert.True(Shows("Frame 1:"));
		Frames(30);
		Assert.False(Shows("Frame 1:"));
		Start(22);
		Assert.True(Shows("Frame 10-2:") && Shows("KingPin.com"));
	}

	[Fact]
	public void BallSteersJumpsHopsAndBowls()
	{
		Start(2);
		Do("axis Horizontal 1", "frames 10");
		Assert.True(Velocity.x > 0);
		Assert.Equal(0, Velocity.z);
		Assert.False(Ball.isBowling());

		Start(2);
		// A single press both starts bowling and lifts the ball, and forward speed follows within
		// three frames.
		Do("press space", "frames 1");
		Assert.True(Ball.isBowling());
		Assert.True(Velocity.y > 0.9f);
		Frames(3);
		Assert.True(Velocity.z > 0);
		// Measured after four frames in all, like the held run below, so the two differ only by
		// the three held frames after the first.
		float pressed = Velocity.y;
		Start(2);
		Do("hold space", "frames 4");
		// Holding jump adds extraJumpVelocity for each held frame.
		Assert.Equal(pressed + 3 * 0.02f, Velocity.y, 3);

		Start(2);
		Do("press up", "frames 1");
		Assert.True(Velocity.y > 4.9f && Ball.isBowling());

		// On Android the ball steers with no finger down, and a touch jumps.
		Start(2, android: true);
		Do("axis Horizontal 1", "frames 10");
		Assert.True(Velocity.x > 0);
		Do("touch", "frames 1");
		Assert.True(Ball.isBowling() && Velocity.y > 0.9f);
		Assert.DoesNotContain(Host.log, l => l.StartsWith("exception"));
	}

	[Fact]
	public void PauseFreezesTheFrameAndOffersContinueRestartAndMenu()
	{
		Start(2);
		Do("press escape", "frames 1");
		Assert.True(Shows("Continue") && Shows("Restart Frame") && Shows("Main Menu"));
		Assert.True(Shows("Frame 1:"));
		Assert.Equal(0, Time.timeScale);
		// With timeScale at 0 the ball must not move across these 50 frames.
		var at = At;
		Frames(50);
		Assert.Equal(at, At);
		Click("Continue");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Shows("Continue"));

		Do("press return", "frames 1");
		Click("Restart Frame");
		// The frame's load line appears once for the first load and once for the restart.
		Assert.Equal(2, Host.log.Count(l => l == "scene 2: frame 1"));
		Assert.Equal(1, Time.timeScale);
		Do("press escape", "frames 1");
		Click("Main Menu");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void FallingFadesRespawnsAfterFiveSecondsAndCostsALifeUntilGutterball()
	{
		Start(2);
		// The fade is the material of the camera's only child, read before the fall so its alpha
		// can be followed.
		var fade = Get<Transform>("Main Camera").Cast<Transform>().Single().renderer.material;
		FallOff(100);
		Assert.True(fade.color.a > 0.3f);
		// With FallOff's 100 frames this makes 250, five seconds after the fall sound, by which
		// time the ball has respawned at the lane's x and z with one life left.
		Frames(150);
		Assert.Equal(1, Ball.lives);
		Assert.Equal(0, fade.color.a);
		Assert.Equal(0, At.x, 1);
		Assert.Equal(0, At.z, 1);

		// From one life, two more falls end in the gutterball screen with its restart and menu
		// buttons.
		FallOff(260);
		FallOff(260);
		Assert.True(Heard("Rollins [4]"));
		Assert.True(Shows("Gutterball") && Shows("-") && Shows("Restart Frame") && Shows("Main Menu"));
		Click("Restart Frame");
		Assert.Equal(2, Ball.lives);
		Assert.False(Shows("Gutterball"));
	}

	// Steers off the lane until the fall sound plays, then runs the given frames.
	static void FallOff(int frames)
	{
		// Counting the fall sounds already logged makes the loop wait for a new one, since earlier
		// falls stay in the log.
		int falls = Host.log.Count(l => l == "sound: Rollins [2]");
		Do("axis Horizontal -1");
		while (Host.log.Count(l => l == "sound: Rollins [2]") == falls) Frames(1);
		Do("axis Horizontal 0", "frames " + frames);
	}

	[Fact]
	public void MidwayPointTurnsBlueRestoresLivesAndRespawnsThreeAboveItsMarker()
	{
		Start(2);
		Ball.lives = 0;
		Do("goto Midway Point", "frames 2");
		Assert.True(Ball.midwayReached);
		Assert.Equal(2, Ball.lives);
		var c = Get<Renderer>("Midway Point").material.color;
		Assert.Equal((0.1f, 0.1f, 1f), (c.r, c.g, c.b));
		Assert.True(Heard("Midway Point [0]"));

		// The life is taken at respawn, so waiting for it to drop leaves the ball back at the
		// midway marker.
		FallOff(0);
		while (Ball.lives == 2) Frames(1);
		var marker = GameObject.Find("Midway Spawn").transform.position;
		Assert.Equal(marker.z, At.z);
		Assert.Equal(marker.y + 3, At.y, 2);
	}

	[Fact]
	public void PowerUpsChangeTheBallUntilAStopZone()
	{
		Start(2);
		Do("goto Start Bowling", "frames 2");
		Assert.True(Ball.isBowling());
		Do("goto Start High Jump", "frames 2");
		Assert.Equal(2, Ball.jumpVelocity);
		Assert.True(Get<ParticleEmitter>("Yellow Smoke").emit);
		Do("goto Stop Powerups", "frames 2");
		Assert.Equal(1, Ball.jumpVelocity);
		Assert.False(Get<ParticleEmitter>("Yellow Smoke").emit);
		Assert.True(Heard("Stop Powerups [0]"));

		Do("goto Start Fast Bowling", "frames 25");
		Assert.True(Velocity.z > 6);
		// With the jumpless power-up, space plays a sound and shows black smoke but gives no
		// upward speed.
		Do("goto Start Jumpless", "frames 2", "press space", "frames 1");
		Assert.True(Get<ParticleEmitter>("Black Smoke").emit);
		Assert.True(Heard("Rollins [3]"));
		Assert.True(Velocity.y <= 0);
		Ball.endPowerups();
		Assert.False(Ball.hasPowerups());
	}

	[Fact]
	public void OnlyTheBigBallRidesTheRails()
	{
		Start(2);
		Do("goto Start Bowling", "frames 2", "goto Start Big Bowling", "frames 350");
		Assert.Equal(4, Ball.onGroundDistance);
		Assert.Equal(0.75f, Ball.extraGravity);
		Assert.True(Ball.transform.localScale.x > 1.9f);
		Assert.Equal(GroundState.Rails, Ball.grounded);
		// After 350 frames the big ball rests on the rails between z 84 and 104, held above y 0.9.
		Assert.True(At.z > 84 && At.z < 104 && At.y > 0.9f);
		Frames(300);
		Assert.Equal(2, Ball.lives);
		Assert.Equal(1, Ball.transform.localScale.x);

		Start(2);
		// A normal-sized ball from the same stretch falls below y -10 within 100 frames.
		BowlFrom(82);
		Frames(100);
		Assert.True(At.y < -10);
	}

	[Fact]
	public void PinsGoDownCountAndGiveAStrikeAndAnExtraLifeAtThirty()
	{
		Start(2);
		var pins = Get<PinController>("Pin Controller");
		BowlFrom(143);
		// Bowled from z 143, 480 frames knock down 30 pins, which also gives the extra life that
		// raises lives from 2 to 3.
		Frames(480);
		Assert.Equal(30, pins.pinsDown);
		Assert.True(Shows("30"));
		Assert.Equal(3, Ball.lives);
		Assert.True(Heard("Extra Life Display [0]") && Heard("Strike X Display [0]"));
		Assert.True(Heard("Pin [0]"));
	}

	[Fact]
	public void KingPinEndsTheFrameAndSavesTheScore()
	{
		Start(2);
		var pins = Get<PinController>("Pin Controller");
		// Every other pin down, so the king pin makes a full clear.
		pins.pinsDown = pins.totalPins - 1;
		BowlFrom(268);
		Frames(200);
		Assert.True(Heard("Stop Bowling [0]") && Heard("Pin Controller [0]") && Heard("Pin Controller [1]"));
		Assert.False(Ball.isBowling());
		Frames(300);
		Assert.True(Shows("Frame Complete!") && Shows("Next Frame"));
		Assert.True(Heard("Level Controller [0]"));
		Assert.Equal(pins.totalPins.ToString(), Get<ScoreController>("Scores").getScore(1));
		Click("Next Frame");
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void RedPinOpensTheGatewayAndItsPortal()
	{
		Start(2);
		Do("goto Portal", "frames 5");
		// Before the gateway opens, the portal does not move the ball, which stays near z 142.
		Assert.Equal(142, At.z, 1);
		Assert.False(Get<ParticleEmitter>("Portal").emit);

		BowlFrom(136);
		Frames(80);
		Assert.Equal(8, Get<Light>("Gateway").intensity);
		Assert.True(Get<ParticleEmitter>("Portal").emit);
		Assert.Equal(3, Ball.lives);
		Assert.True(Heard("Gateway Dialog [0]") && Shows("(gateway line 1)"));
		Do("goto Portal", "frames 2");
		// Once the red pin has lit the gateway, the portal carries the ball to about z 212.
		Assert.InRange(At.z, 211, 213);
		Assert.True(Heard("Portal [0]"));
	}

	[Fact]
	public void GatewayDialogPlaysLinesOneTwoAndThenTheFourthCall()
	{
		Start(2);
		var dialog = Get<GatewayDialog>("Gateway Dialog");
		for (int i = 0; i < 5; i++) dialog.PlayDialog();
		Assert.Equal(new[] { "sound: Gateway Dialog [0]", "sound: Gateway Dialog [1]", "sound: Gateway Dialog [2]" },
			Host.log.Where(l => l.StartsWith("sound: Gateway Dialog")));
	}

	[Fact]
	public void RedGroupDropsTheForceFieldWhichTauntsAndSpawnsHiddenPins()
	{
		Start(2);
		var hidden = GameObject.Find("Hidden Pins").transform.Cast<Transform>().ToList();
		BowlFrom(191);
		Frames(100);
		// The hidden pins stay inactive at 100 and 350 frames and turn active by 650, after the
		// third Force Field sound.
		Assert.All(hidden, p => Assert.False(p.gameObject.active));
		Assert.Equal(0, Get<Light>("Force Field").intensity);
		Assert.True(Heard("Force Field [0]") && Heard("Strike X Display [0]"));
		Frames(250);
		Assert.True(Heard("Force Field [1]") && Shows("(taunt)"));
		Assert.All(hidden, p => Assert.False(p.gameObject.active));
		Frames(300);
		Assert.True(Heard("Force Field [2]"));
		Assert.All(hidden, p => Assert.True(p.gameObject.active));
	}

	[Fact]
	public void FinalForceFieldFreesTheCzarPinWhoseFallSlowsTimeForTwoSeconds()
	{
		Start(20);
		var czar = GameObject.FindWithTag("czarpin").rigidbody;
		Assert.True(Shows("Red Pin Moon"));
		BowlFrom(262);
		Frames(150);
		// 150 frames after bowling, the czar pin is still held kinematic and the ball has stopped
		// bowling; by 350 frames it is free.
		Assert.True(czar.isKinematic);
		Assert.False(Ball.isBowling());
		Frames(200);
		Assert.False(czar.isKinematic);
		Do("press up");
		// Capped at 2000 frames, so a slowdown that never comes fails the next assertion instead
		// of looping forever.
		for (int i = 0; Time.timeScale == 1 && i < 2000; i++) Frames(1);
		Assert.Equal(0.5f, Time.timeScale);
		Assert.True(Heard("Pin Controller [0]"));
		Frames(150);
		Assert.Equal(0.5f, Time.timeScale);
		Frames(60);
		Assert.Equal(1, Time.timeScale);

		// A czar pin that drops below its dead height without tipping gives time back too.
		Start(20);
		GameObject.FindWithTag("czarpin").transform.position = new Vector3(0, -20, 0);
		Frames(150);
		Assert.False(GameObject.FindWithTag("czarpin"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void MovingPlatformLightsUpCarriesTheBallOverTheGapAndRestartsOnRespawn()
	{
		Start(2);
		var platform = GameObject.Find("Moving Platform").transform;
		// Enumerating a Transform yields its children, so these are the lights under the platform
		// trigger.
		var lights = GameObject.Find("Platform Trigger").transform.Cast<Transform>().Select(t => t.light).ToList();
		BowlFrom(108);
		Frames(60);
		Assert.True(Heard("Platform Trigger [0]"));
		Assert.All(lights, l => Assert.Equal(6, l.intensity));
		Frames(250);
		Assert.True(At.z > 136 && At.y > 0);
		Assert.True(platform.position.z > 130);

		// Dropping the ball below the lane forces a respawn, after which the platform returns to z
		// 116 and its lights go out.
		Ball.transform.position = new Vector3(0, -20, 140);
		Frames(260);
		Assert.Equal(116, platform.position.z);
		Assert.All(lights, l => Assert.Equal(0, l.intensity));
	}

	[Fact]
	public void VoiceLineShowsItsCaptionWhilePlayingOnce()
	{
		Start(2);
		Do("goto Sound Collider", "frames 2");
		Assert.True(Shows("(voice line)"));
		Frames(160);
		Assert.False(Shows("(voice line)"));
		Do("goto Initial Spawn", "frames 2", "goto Sound Collider", "frames 2");
		Assert.Single(Host.log, l => l == "sound: Sound Collider [0]");
	}

	[Fact]
	public void CameraStartsBehindTheBallAndFollowsIt()
	{
		Start(2);
		var camera = GameObject.Find("Main Camera").transform;
		Assert.Equal(At.z - 2, camera.position.z, 1);
		Assert.InRange(camera.position.y, At.y + 4.5f, At.y + 5.5f);
		BowlFrom(10);
		Frames(200);
		Assert.True(camera.position.z > 15);
		Assert.True(camera.position.z < At.z);
	}
}
