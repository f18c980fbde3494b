/*
 * Plays this object's audio and gives the camera to the lieutenant at 6 s and to Strikes at 16 s.
 * It then loads the next scene in build order at 26 s. Every delay counts from Start.
 */
using System;
using UnityEngine;

[Serializable]
public class Cutscene12 : MonoBehaviour {
	public GameObject rollins;
	public GameObject lieutenant;
	public GameObject strikes;
	private GameObject cutsceneCam;

	public void Start () {
		audio.Play();
		cutsceneCam = GameObject.Find("Main Camera");
		Invoke("ltTalks", 6);
		Invoke("strikesTalks", 16);
		Invoke("endScene", 26);
	}

	public void strikesTalks(){
	 cutsceneCam.GetComponent<CutsceneCamera>().changeTarget(1);
	}
	public void rollinsTalks(){
	 cutsceneCam.GetComponent<CutsceneCamera>().changeTarget(2);
	}
	public void ltTalks(){
	 cutsceneCam.GetComponent<CutsceneCamera>().changeTarget(3);
	}

	public void endScene() {
		Application.LoadLevel(Application.loadedLevel + 1);
	}
}
