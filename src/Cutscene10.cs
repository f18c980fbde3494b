/*
 * Switches the camera between two speakers on a fixed schedule that starts with the audio, then
 * loads the next scene in build order at 111 seconds. Here strikesTalks selects camera target 1
 * and rollinsTalks target 2, the reverse of Cutscene1, so what each number frames depends on how
 * this scene's camera targets are assigned.
 */
using System;
using UnityEngine;

[Serializable]
public class Cutscene10 : MonoBehaviour {
	public GameObject rollins;
	public GameObject lieutenant;
	public GameObject strikes;
	private GameObject cutsceneCam;

	public void Start () {
		audio.Play();
		cutsceneCam = GameObject.Find("Main Camera");
		Invoke("rollinsTalks", 8);
		Invoke("strikesTalks", 21);
		Invoke("rollinsTalks", 53);
		Invoke("strikesTalks", 63);
		Invoke("rollinsTalks", 80);
		Invoke("strikesTalks", 91);
		Invoke("rollinsTalks", 105);
		Invoke("endScene", 111);
	}


	public void strikesTalks(){
	 cutsceneCam.GetComponent<CutsceneCamera>().changeTarget(1);
	}

	public void rollinsTalks(){
	 cutsceneCam.GetComponent<CutsceneCamera>().changeTarget(2);
	}
	public void endScene() {
		Application.LoadLevel(Application.loadedLevel + 1);
	}
}
