/*
 * Plays this object's audio, cuts the camera to target 2 at 22 s and to target 1 at 35 s, and
 * loads the next scene in build order at 45 s.
 */
using System;
using UnityEngine;

[Serializable]
public class Cutscene8 : MonoBehaviour {
	public GameObject rollins;
	public GameObject lieutenant;
	public GameObject strikes;
	private GameObject cutsceneCam;

	public void Start () {
		audio.Play();
		cutsceneCam = GameObject.Find("Main Camera");
		Invoke("rollinsTalks", 22);
		Invoke("strikesTalks", 35);
		Invoke("endScene", 45);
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
