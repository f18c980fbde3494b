/*
 * Draws the main, credits and frame-select screens with immediate-mode GUI, chosen by state.
 * Layout uses a 1280 by 720 reference space scaled to the screen through GUI.matrix, and other
 * scripts read nativeX and nativeY for the same scaling. Frame select reads scores from the
 * "Scores" object. Buttons are drawn in order until the first unplayed frame, which shows "*" and
 * hides every later button unless unlockAllFrames is set. Titles and credits are outlined through
 * the "Level Controller" object's outlineText.
 */
using UnityEngine;

public enum MenuState
{
	Main, Credits, LevelSelect	
}

public class Menu : MonoBehaviour 
{
	public MenuState state = MenuState.Main;
	
	public Font font;
	public Font smallFont;
	public Font bigFont;
	public Material bonusSkybox;
	public Material bonusGround;
	public bool unlockAllFrames;
	
	private GameObject levelCont;
	private GameObject scoreCont;
	/// <summary>
	/// Reference resolution; GUI coordinates in every script are written in these units.
	/// </summary>
	public static float nativeX = 1280;
	public static float nativeY = 720;
	
	private bool locked;
	
	public void Start()
	{
		levelCont = GameObject.Find("Level Controller");
		scoreCont = GameObject.Find("Scores");
	}
	
	public void OnGUI()
	{
		// Per-axis scale, e.g. a 1920x1080 screen gives 1.5, so a 500-wide button draws 750 pixels
		// wide.
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width/nativeX, Screen.height/nativeY, 1)); 
		
		switch (state) {
			case MenuState.Main:
				drawMainMenu();
				break;
			case MenuState.Credits:
				drawCredits();
				break;
			case MenuState.LevelSelect:
				drawLevelSelect();
				break;
		}
	}
	
	public void drawMainMenu()
	{
		GUI.skin.font = bigFont;
		
		// Create Title
		((LevelController)levelCont.GetComponent(typeof(LevelController))).outlineText(new Rect(nativeX/2-270, 0, 590, 100), "Let's Get Rollin'", GUI.color);
		
		GUI.skin.font = font;
		
		// Button to change state so main menu does not display, so can swith to lvl select menu
		if (GUI.Button(new Rect(nativeX/2-250, nativeY/2-180, 500, 100), "Play Game")) {
			state = MenuState.LevelSelect;
			// The light dims to 0.15 on sub-screens and returns to 0.3 when Main Menu is pressed.
			light.intensity = .15f;
		}
		if (GUI.Button(new Rect(nativeX/2-250, nativeY/2-30, 500, 100), "Credits")) {
			state = MenuState.Credits;
			light.intensity = .15f;
		}
		if (GUI.Button(new Rect(nativeX/2-250, nativeY/2+120, 500, 100), "Quit Game")) {
			Application.Quit();
		}
	}
	// Draws the Level Selecet menu, allowing user to choose which level they want to play
	public void drawLevelSelect()
	{		
		GUI.skin.font = bigFont;
		// Title
		((LevelController)levelCont.GetComponent(typeof(LevelController))).outlineText(new Rect(nativeX/2-280, -10, 560, 100), "Frame Selection", GUI.color);
		
		int totalScore = ((ScoreController)scoreCont.GetComponent(typeof(ScoreController))).getTotalScore();
		
		// Left edge is 640 - 615 = 25. Nine 100-wide boxes span 25 to 925, and frame 10's 330-wide
		// box from 925 to 1255 holds buttons for frames 10, 11 and 12 at 925, 1025 and 1125.
		float levelButtonX = (nativeX/2)-615;
		
		float levelButtonY = (nativeY/2)-180;
		
		// Level Buttons
		locked = false;
		for (int i = 1; i <= 9; i++)
		{
			float xpos = levelButtonX+(100*(i-1));
			GUI.skin.font = smallFont;
			GUI.Box(new Rect(xpos, levelButtonY, 100, 150), i.ToString());
			drawLevelButton(new Rect(xpos, levelButtonY+40, 100, 100), i);
		}
		GUI.skin.font = smallFont;
		GUI.Box(new Rect(levelButtonX+900, levelButtonY, 330, 150), "10");
		drawLevelButton(new Rect(levelButtonX+900, levelButtonY+40, 100, 100), 10);
		
		
		// Frames 11 and 12 also need total scores of 1000 and 1100, and they still pass through
		// the lock check.
		if (totalScore >= 1000 || unlockAllFrames) {
			drawLevelButton(new Rect(levelButtonX+1000, levelButtonY+40, 100, 100), 11);
		}
		if (totalScore >= 1100 || unlockAllFrames) {
			drawLevelButton(new Rect(levelButtonX+1100, levelButtonY+40, 130, 100), 12);
		}
		
		// Total Score
		GUI.skin.font = smallFont;
		GUI.Box(new Rect(nativeX/2-150, nativeY/2+20, 300, 150), "Total Score");
		GUI.skin.font = bigFont;
		GUI.Box(new Rect(nativeX/2-125, nativeY/2+60, 250, 100), totalScore.ToString());
		
		GUI.skin.font = font;
		// Main Menu Button
		if (GUI.Button(new Rect(nativeX/2-250, nativeY-110, 500, 100), "Main Menu")) {
			state = MenuState.Main;
			light.intensity = .3f;
		}	
	}
	
	public void drawLevelButton(Rect rect, int levelNum)
	{
		// Once an earlier button has locked, this button and all later ones are not drawn.
		if (!locked || unlockAllFrames) {
			GUI.skin.font = bigFont;
			// Frame to scene is 2n - 1, plus one above 20: frame 3 goes to 5, frame 11 to 21 then
			// 22, frame 12 to 23 then 24.
			int sceneNum = levelNum*2-1;
			if (sceneNum > 20) sceneNum += 1;
			string score = ((ScoreController)scoreCont.GetComponent(typeof(ScoreController))).getScore(levelNum);
			// An unplayed frame stays clickable but is tinted yellow and labelled "*", and it
			// locks every frame after it.
			if (score == "0" && !unlockAllFrames) {
				locked = true;
				score = "*";
				GUI.color = Color.yellow;
			}
			if (GUI.Button(rect, score)) Application.LoadLevel(sceneNum);
			// The tint is reset so later controls draw white.
			GUI.color = Color.white;
		}
	}
	
	public void drawCredits()
	{
		GUI.skin.font = bigFont;
		
		((LevelController)levelCont.GetComponent(typeof(LevelController))).outlineText(new Rect(nativeX/2-130, -10, 260, 100), "Credits", GUI.color);
		
		// Every credits line is placed at a fixed offset below this base.
		float tempY = nativeY/2-230;
		
		GUI.skin.font = smallFont;
		((LevelController)levelCont.GetComponent(typeof(LevelController))).outlineText(new Rect(nativeX/2-210, tempY, 420, 100), "Created by Alex Marlow in Unity 3", GUI.color);
		
		GUI.skin.font = font;
		((LevelController)levelCont.GetComponent(typeof(LevelController))).outlineText(new Rect(nativeX/2-60, tempY+40, 120, 100), "Voices", GUI.color);
		GUI.skin.font = smallFont;
		((LevelController)levelCont.GetComponent(typeof(LevelController))).outlineText(new Rect(nativeX/2-260, tempY+80, 520, 100), "Jamie Marlow...Agent Strikes, Czar Red Pin", GUI.color);
		((LevelController)levelCont.GetComponent(typeof(LevelController))).outlineText(new Rect(nativeX/2-260, tempY+110, 520, 100), "Alex Marlow....Detective Rollins, Lieutenant", GUI.color);
		
		GUI.skin.font = font;
		((LevelController)levelCont.GetComponent(typeof(LevelController))).outlineText(new Rect(nativeX/2-70, tempY+150, 140, 100), "Testing", GUI.color);
		GUI.skin.font = smallFont;
		((LevelController)levelCont.GetComponent(typeof(LevelController))).outlineText(new Rect(nativeX/2-260, tempY+190, 520, 100), "Jamie Marlow * Victor Lane * Peter Gray", GUI.color);
		((LevelController)levelCont.GetComponent(typeof(LevelController))).outlineText(new Rect(nativeX/2-230, tempY+220, 460, 100), "Tom Fisher * Mark Stone * Casey Marlow", GUI.color);
		((LevelController)levelCont.GetComponent(typeof(LevelController))).outlineText(new Rect(nativeX/2-370, tempY+250, 740, 100), "Nora Banks * Ben Ford * Adam Clarke * Eli & Owen", GUI.color);
		
		GUI.skin.font = font;
		((LevelController)levelCont.GetComponent(typeof(LevelController))).outlineText(new Rect(nativeX/2-180, tempY+290, 360, 100), "Textures / Sounds", GUI.color);
		GUI.skin.font = smallFont;
		((LevelController)levelCont.GetComponent(typeof(LevelController))).outlineText(new Rect(nativeX/2-250, tempY+330, 500,100), "Alex Marlow * PolyArtworks * CGTextures", GUI.color);
		((LevelController)levelCont.GetComponent(typeof(LevelController))).outlineText(new Rect(nativeX/2-260, tempY+360, 520, 100), "Freesound.org * Flash Kit Sounds * PacDV", GUI.color);

		GUI.skin.font = font;		
		// Main Menu Button
		if (GUI.Button(new Rect(nativeX/2-250, nativeY-110, 500, 100), "Main Menu")) {
			state = MenuState.Main;
			light.intensity = .3f;
		}		
	}
	
	// Update is called once per frame
	public void Update () 
	{
		
	}
}
