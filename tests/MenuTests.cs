/*
 * Starts the game at the menu with chosen saved scores. The tests check the menu screens, which
 * frames the score totals unlock, and how best scores are kept, shown and written to the prefs
 * file Play makes for each run.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class MenuTests
{
	[Fact]
	public void MainMenuShowsTitleAndButtonsAndQuitEndsTheGame()
	{
		Start();
		Assert.True(Shows("Let's Get Rollin'"));
		Assert.True(Shows("Play Game") && Shows("Credits") && Shows("Quit Game"));
		// Do returns the last command's result, which is false here because quitting stops the
		// host.
		Assert.False(Do("click Quit Game", "frames 1"));
	}

	[Fact]
	public void CreditsDimTheLightAndMainMenuGoesBack()
	{
		Start();
		Click("Credits");
		Assert.True(Shows("Created by Alex Marlow in Unity 3") && Shows("Voices") && Shows("Testing"));
		Assert.Equal(0.15f, Get<Light>("Menu").intensity);
		Click("Main Menu");
		Assert.True(Shows("Play Game"));
		Assert.Equal(0.3f, Get<Light>("Menu").intensity);
	}

	[Fact]
	public void FrameSelectionShowsScoresLocksLaterFramesAndLoadsAFrame()
	{
		Start(saved: "level1=100\nlevel2=37\n");
		Click("Play Game");
		// A score of 100 shows as X, and the total 137 counts it as 100.
		Assert.True(Shows("Frame Selection") && Shows("X") && Shows("37") && Shows("137"));
		var star = GUI.drawn.Single(d => d.text == "*");
		Assert.Equal("yellow", star.color.ToString());
		// Frames 1 to 3 and Main Menu: frame 4 on are locked.
		Assert.Equal(4, Buttons);
		Click("*");
		Assert.Equal(5, Application.loadedLevel);
	}

	[Theory]
	[InlineData(99, "", 11, 0)]
	[InlineData(100, "", 12, 22)]
	[InlineData(100, "level11=100", 13, 24)]
	public void FramesElevenAndTwelveOpenAtTotalsOf1000And1100(int frameTen, string frameEleven, int buttons, int unplayedScene)
	{
		// Nine frames at 100 plus frame ten give 999 or 1000. 999 leaves 11 buttons; 1000 adds a
		// twelfth, whose star loads scene 22. Another 100 on frame eleven makes 1100 and a
		// thirteenth, loading scene 24.
		Start(saved: string.Concat(Enumerable.Range(1, 9).Select(i => "level" + i + "=100\n")) + "level10=" + frameTen + "\n" + frameEleven);
		Click("Play Game");
		Assert.Equal(buttons, Buttons);
		if (unplayedScene == 0) return;
		Click("*");
		Assert.Equal(unplayedScene, Application.loadedLevel);
	}

	[Fact]
	public void AFinishedFrameSavesItsBestScoreForTheNextRun()
	{
		Start(2);
		var kept = GameObject.FindWithTag("scoreController");
		Get<LevelController>("Level Controller").finishLevel(40);
		Frames(1);
		Assert.True(Shows("Frame Complete!"));
		Click("Main Menu");
		// One ScoreController across scenes: the menu's own copy destroyed itself.
		Assert.Same(kept, GameObject.FindGameObjectsWithTag("scoreController").Single());
		Assert.Contains("level1=40", File.ReadAllLines(prefs));

		string file = prefs;
		// Restarting on the same file shows the score read from it twice, once for the frame and
		// once as the total.
		Host.Start(false, file);
		Click("Play Game");
		Assert.True(Shows("40") && GUI.drawn.Count(d => d.text == "40") == 2);
	}

	[Fact]
	public void OnlyABetterScoreIsKeptAndSaved()
	{
		Start(saved: "level3=50\n");
		var scores = Get<ScoreController>("Scores");
		scores.giveScore(3, 40);
		// Neither a lower nor an equal score replaces the saved 50.
		scores.giveScore(3, 50);
		Assert.Equal("50", scores.getScore(3));
		Assert.Contains("level3=50", File.ReadAllLines(prefs));
		scores.giveScore(3, 60);
		scores.giveScore(1, 10);
		// 60 on frame 3 plus 10 on frame 1 make 70.
		Assert.Equal(70, scores.getTotalScore());
		Assert.Contains("level3=60", File.ReadAllLines(prefs));
	}

	[Fact]
	public void TopMarkIsAHundredExceptOnFrameTwelve()
	{
		Start(saved: "level1=100\nlevel11=100\nlevel12=100\n");
		var scores = Get<ScoreController>("Scores");
		Assert.Equal("X", scores.getScore(1));
		Assert.Equal("X", scores.getScore(11));
		Assert.Equal("100", scores.getScore(12));
		scores.giveScore(12, 400);
		// On frame 12, 100 shows as a number and only 400 shows X, while 400 on frame 2 shows as
		// 400.
		Assert.Equal("X", scores.getScore(12));
		scores.giveScore(2, 400);
		Assert.Equal("400", scores.getScore(2));
	}
}
