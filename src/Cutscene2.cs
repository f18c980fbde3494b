/*
 * Plays this object's audio and schedules camera cuts and head turns from Start. Rollins and
 * Strikes face the lieutenant and Strikes briefly looks down at a marker; the next scene loads at
 * 70 s.
 */
using System;
using UnityEngine;

[Serializable]
public class Cutscene2 : MonoBehaviour {
	public GameObject rollins;
	public GameObject lieutenant;
	public GameObject strikes;
	private GameObject cutsceneCam;

	public void Start () {
		audio.Play();
		cutsceneCam = GameObject.Find("Main Camera");
		Invoke("ltTalks", 7);
		// lookAtLT is scheduled twice. The second run, at 45 s, turns Strikes back toward the
		// lieutenant after strikesLooksDown at 42 s pointed them at the marker.
		Invoke("lookAtLT", 7);
		Invoke("strikesTalks", 26);
		Invoke("ltTalks", 33);
		Invoke("strikesLooksDown", 42);
		Invoke("lookAtLT", 45);
		Invoke("rollinsTalks", 62);
		Invoke("endScene", 70);
	}

	public void strikesTalks(){
	 cutsceneCam.GetComponent<CutsceneCamera>().changeTarget(1);
	}
	public void rollinsTalks(){
	 cutsceneCam.GetComponent<CutsceneCamera>().changeTarget(2);
	}
	public void lookAtLT(){
		rollins.GetComponent<LookAtObject>().changeTarget(lieutenant.transform);
		strikes.GetComponent<LookAtObject>().changeTarget(lieutenant.transform);
	}
	public void ltTalks(){
	 cutsceneCam.GetComponent<CutsceneCamera>().changeTarget(3);
	}
	public void strikesLooksDown(){
		strikes.GetComponent<LookAtObject>().changeTarget(GameObject.Find("Strikes target").transform);
	}
	public void endScene() {
		Application.LoadLevel(Application.loadedLevel + 1);
	}
}
