/*
 * Plays this object's audio, gives the camera to target 2 at 7 s, and loads the next scene in
 * build order at 21 s.
 */
using System;
using UnityEngine;

[Serializable]
public class Cutscene4 : MonoBehaviour {
	public GameObject rollins;
	public GameObject lieutenant;
	public GameObject strikes;
	private GameObject cutsceneCam;

	public void Start () {
		audio.Play();
		cutsceneCam = GameObject.Find("Main Camera");
		Invoke("strikesTalks", 7);
		Invoke("endScene", 21);
	}

	public void strikesTalks(){
	 cutsceneCam.GetComponent<CutsceneCamera>().changeTarget(2);
	}

	public void endScene() {
		Application.LoadLevel(Application.loadedLevel + 1);
	}
}
