/*
 * Shows timed subtitle lines in a box at the top of the screen. Start launches one coroutine per
 * dialog entry; each coroutine waits its entry's time and then replaces the shared currText that
 * OnGUI draws every frame.
 */
using System;
using UnityEngine;
using System.Collections;
[Serializable]
public class myDialog{
	/// <summary>
	/// Seconds from Start, not from the previous line, because every coroutine starts at once.
	/// </summary>
	public int time;
	public string text;
}
[Serializable]
public class CutsceneDialog : MonoBehaviour {
 
    public myDialog[] dialog;
	public Font font;
	
	private string currText = string.Empty;
	
	public void OnGUI() {
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width / Menu.nativeX, Screen.height / Menu.nativeY, 1));
		GUI.skin.font = font;
		GUI.Box(new Rect(Menu.nativeX/2 - 500, 20, 1000, 80), currText);
	
	}
	
	public void Start() {
	// The array order does not decide what is shown. The latest time wins, and an empty array
	// leaves the box blank.
	foreach (myDialog line in dialog) {
 		StartCoroutine(changeText(line.text, line.time));	
	}
		
	}
	
    public IEnumerator changeText(string text, int time){
		yield return new WaitForSeconds(time);
		// Turns a typed "\n" in the text into the platform newline before display.
		text = text.Replace("\\n", System.Environment.NewLine);
		currText = text;
		
	}
	
	
}
