/*
 * Runs cutscene scenes through the Play helpers. Each must voice its first clip, show a skip
 * button and subtitles, and stay loaded until near its length. It must then move on to the next
 * scene, or to the menu after the ending. Other tests check skipping and check that the camera and
 * characters turn toward their targets, with Faces comparing rotations.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class CutsceneTests
{
	[Theory]
	[InlineData(1, 112, 2)]
	[InlineData(3, 70, 4)]
	[InlineData(5, 35, 6)]
	[InlineData(7, 21, 8)]
	[InlineData(9, 66, 10)]
	[InlineData(11, 71, 12)]
	[InlineData(13, 57, 14)]
	[InlineData(15, 45, 16)]
	[InlineData(17, 69, 18)]
	[InlineData(19, 111, 20)]
	[InlineData(23, 71, 24)]
	[InlineData(25, 26, 26)]
	[InlineData(21, 77, 0)]
	public void CutscenePlaysItsSubtitlesAndEndsOnTheNextSceneOrTheMenu(int scene, int seconds, int next)
	{
		Start(scene);
		Assert.True(Heard("Cutscene [0]") && Shows("Skip Cutscene"));
		Frames(20);
		Assert.True(Shows("(first line of the scene)"));
		// Frames run 50 to a second, so with Start's 30 frames and these 20 the scene is checked
		// at seconds*50 - 50 frames. For scene 1 that is 5550 of its 5600, and 100 more frames
		// pass its end.
		Frames(seconds * 50 - 100);
		Assert.Equal(scene, Application.loadedLevel);
		Frames(100);
		Assert.StartsWith("scene " + next + (next == 26 ? " is not in the build" : ":"), Host.log.Last(l => l.StartsWith("scene ")));
	}

	[Theory]
	[InlineData(1, 2)]
	[InlineData(21, 0)]
	public void SkipCutsceneLoadsTheNextSceneButTheEndingGoesToTheMenu(int scene, int next)
	{
		Start(scene);
		Click("Skip Cutscene");
		Assert.Equal(next, Application.loadedLevel);
	}

	static bool Faces(Transform who, Transform at)
	{
		var d = who.eulerAngles - Quaternion.LookRotation(at.position - who.position).eulerAngles;
		// Angles match when each Euler difference lies within 2 degrees of a multiple of 360, so
		// -1 and 359 pass but 358 does not.
		return new[] { d.x, d.y, d.z }.All(a => System.Math.Abs(System.Math.Round(a / 360) * 360 - a) < 2);
	}

	[Fact]
	public void CameraCutsToTheSpeakerAndCharactersTurnToTheirTargets()
	{
		Start(1);
		var camera = Get<CutsceneCamera>("Main Camera");
		var rollins = GameObject.Find("Rollins").transform;
		var strikes = GameObject.Find("Strikes").transform;
		var lieutenant = GameObject.Find("Lieutenant").transform;
		Assert.Same(rollins, camera.target);
		Frames(100);
		Assert.True(Faces(camera.transform, rollins) && Faces(rollins, strikes));
		Frames(9 * 50);
		Assert.Same(strikes, camera.target);
		Frames(100);
		Assert.True(Faces(camera.transform, strikes));
		Frames(35 * 50);
		Assert.Same(lieutenant, camera.target);
		Assert.True(Faces(rollins, lieutenant));
		// The lieutenant walks in for 8 seconds; then Rollins turns back to his first target.
		Frames(8 * 50);
		Assert.Equal(2, lieutenant.position.x, 1);
		Assert.True(Faces(rollins, strikes));

		Start(17);
		Frames(8 * 50);
		Assert.Equal(8, Get<Light>("Spotlight").intensity);
		Frames(100);
		Assert.True(Faces(GameObject.Find("Rollins").transform, GameObject.Find("LookUp").transform));
	}
}
