/*
 * Plays this object's audio, turns Rollins toward Strikes at 6 s, and then alternates the camera
 * between the two speakers. The next scene loads at 71 s.
 */
using System;
using UnityEngine;

[Serializable]
public class Cutscene6 : MonoBehaviour {
	public GameObject rollins;
	public GameObject lieutenant;
	public GameObject strikes;
	private GameObject cutsceneCam;

	public void Start () {
		audio.Play();
		cutsceneCam = GameObject.Find("Main Camera");
		Invoke("rollinsTalks", 6);
		Invoke("lookAtStrikes", 6);
		Invoke("strikesTalks", 10);
		Invoke("rollinsTalks", 18);
		Invoke("strikesTalks", 28);
		Invoke("rollinsTalks", 50);
		Invoke("strikesTalks", 55);
		Invoke("endScene", 71);
	}

	public void strikesTalks(){
	 // In this scene Strikes maps to camera target 1 and Rollins to target 2.
	 cutsceneCam.GetComponent<CutsceneCamera>().changeTarget(1);
	}
	public void rollinsTalks(){
	 cutsceneCam.GetComponent<CutsceneCamera>().changeTarget(2);
	}
	public void lookAtStrikes(){
		rollins.GetComponent<LookAtObject>().changeTarget(strikes.transform);
	}
	public void endScene() {
		Application.LoadLevel(Application.loadedLevel + 1);
	}
}
