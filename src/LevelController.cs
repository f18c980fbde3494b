/*
 * Holds per-scene level state. It derives the frame number from the loaded scene index and shows
 * the frame title for 15 seconds. finishLevel records the score, restarts moving platforms and
 * brings up the completion menu. All GUI is scaled by Menu.nativeX and Menu.nativeY, and Menu also
 * borrows outlineText for its titles.
 */
using UnityEngine;

public class LevelController : MonoBehaviour 
{
	public Font font;
	public Font smallFont;
	
	private GameObject scoreCont;
	
	private int menu;
	
	private bool complete;
	private int currLevel;
	private int nextLevel;
	
	private bool showTitle;
	
	public void Awake()
	{
		// Integer halving: scene indices 4 and 5 both give frame 2, while scenes 0 and 1 give 0.
		currLevel = Application.loadedLevel/2;
		nextLevel = Application.loadedLevel + 1;
		// menu is never assigned, so it stays 0; the title is skipped only where the halved index
		// is 0.
		if (currLevel != menu) {
			displayTitle();
			Invoke("hideTitle",15);
		}
	}
	
	// Use this for initialization
	public void Start () 
	{
		scoreCont = GameObject.Find("Scores");
	}
	
	// Update is called once per frame
	public void Update () 
	{
		
	}
	
	public void OnGUI()
	{
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width/Menu.nativeX, Screen.height/Menu.nativeY, 1)); 
		
		if (complete) {
			GUI.skin.font = font;
			outlineText(new Rect(Menu.nativeX/2-160, Menu.nativeY/2-200, 320, 100), "Frame Complete!", GUI.color);
			// Next Frame appears only while the scene index is below 23; nextLevel is just the
			// following scene index.
			if (Application.loadedLevel < 23 && GUI.Button(new Rect(Menu.nativeX/2-250, Menu.nativeY/2-50, 500, 100), "Next Frame")) {
				Application.LoadLevel(nextLevel);
			}
			if (GUI.Button(new Rect(Menu.nativeX/2-250, Menu.nativeY/2+100, 500, 100), "Main Menu")) {
				Application.LoadLevel(menu);
			}
		}
		if (showTitle) {
			GUI.skin.font = smallFont;
			string levelnum = currLevel.ToString();
			// Frames 11 and 12 are labelled as parts two and three of frame 10.
			if (currLevel == 11)
				levelnum = "10-2";
			else if (currLevel == 12)
				levelnum = "10-3";
			outlineText(new Rect(20, Menu.nativeY-110, 800, 100), "Frame "+levelnum+":",GUI.color);
			GUI.skin.font = font;
			outlineText(new Rect(20, Menu.nativeY-80, 800, 100), getLevelName(), GUI.color);
		}
	}
	public void displayTitle() {
		showTitle = true;
	}
	public void hideTitle() {
		showTitle = false;
	}
	
	public void finishLevel(int pinsDown) 
	{
		// complete stops a second call from scoring twice, replaying the sound or restarting
		// platforms again.
		if (!complete) {
			complete = true;
			audio.Play();
			((ScoreController)scoreCont.GetComponent(typeof(ScoreController))).giveScore(currLevel, pinsDown);
			
			GameObject[] platforms = GameObject.FindGameObjectsWithTag("movingFloor");
			for (var i = 0; i < platforms.Length; i++) {
				((MovingPlatform)platforms[i].GetComponent("MovingPlatform")).restart();
			}
	  	}
	}
	
	/// <summary>
	/// Draws the text in black four times, shifted one unit left, right, up and down, then once in
	/// mainColor on top, giving a one-unit outline. GUI.color is left as mainColor afterward. Rect
	/// is a struct, so the caller's rect is unchanged.
	/// </summary>
	public void outlineText(Rect rect, string text, Color mainColor)
	{
		GUI.color = Color.black;
		rect.x = rect.x - 1;
		GUI.Label(rect, text);
		rect.x = rect.x + 2;
		GUI.Label(rect, text);
		rect.x = rect.x - 1;
		rect.y = rect.y - 1;
		GUI.Label(rect, text);
		rect.y = rect.y + 2;
		GUI.Label(rect, text);
		// This brings rect back to its starting point before the final colored label.
		rect.y = rect.y - 1;
		
		GUI.color = mainColor;
		GUI.Label(rect, text);
	}
	
	/// <summary>
	/// Returns null for any frame outside 1 to 12, such as 0.
	/// </summary>
	public string getLevelName()
	{
		string levelName = null;
		switch (currLevel) {
			case 1:
				levelName = "King Pin Lanes";
				break;
			case 2:
				levelName = "Rollin' Hills";
				break;
			case 3:
				levelName = "Gutterball Gulch";
				break;
			case 4:
				levelName = "Bumper Caverns";
				break;
			case 5:
				levelName = "Turkey Lake";
				break;
			case 6:
				levelName = "Strike Mountain";
				break;
			case 7:
				levelName = "Curveball Canyon";
				break;
			case 8:
				levelName = "Volcano Alley";
				break;
			case 9:
				levelName = "Planet 7-10";
				break;
			case 10:
				levelName = "Red Pin Moon";
				break;
			case 11:
				levelName = "KingPin.com";
				break;
			case 12:
				levelName = "Perfect Game";
				break;
		}
		return levelName;
	}
}
