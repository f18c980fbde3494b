/*
 * Plays this object's audio and stages the final scene. Camera cuts are paired with gaze changes
 * so Rollins, Strikes and the lieutenant face the current speaker. Unlike the numbered cutscenes,
 * it returns to scene 0 at 77 s.
 */
using System;
using UnityEngine;

[Serializable]
public class CutsceneEnding : MonoBehaviour {
	public GameObject rollins;
	public GameObject lieutenant;
	public GameObject strikes;
	private GameObject cutsceneCam;

	public void Start () {
		audio.Play();
		cutsceneCam = GameObject.Find("Main Camera");
		// Called directly rather than through Invoke, so the lieutenant and Strikes face Rollins
		// from the first frame.
		lookAtRollins();
		Invoke("ltTalks", 3);
		// ltTalks already turns Rollins to the lieutenant. lookAtLt at the same time also turns
		// Strikes.
		Invoke("lookAtLt", 3);
		Invoke("lookAtStrikes", 9);
		Invoke("strikesTalks", 23);
		Invoke("ltTalks", 27);
		Invoke("lookAtLt", 27);
		Invoke("strikesTalks", 32);
		Invoke("lookAtStrikes", 32);
		Invoke("ltTalks", 36);
		Invoke("lookAtLt", 36);
		Invoke("strikesLooksDown", 39);
		Invoke("rollinsTalks", 42);
		Invoke("lookAtRollins", 42);
		Invoke("ltTalks", 54);
		Invoke("lookAtLt", 54);
		Invoke("strikesTalks", 65);
		Invoke("lookAtStrikes", 65);
		// At 65 s lookAtStrikes points Rollins and the lieutenant at Strikes, while this call
		// points Strikes back at Rollins.
		Invoke("strikesLooksAtRollins", 65);
		Invoke("rollinsTalks", 71);
		Invoke("lookAtRollins", 71);
		Invoke("endScene", 77);
	}

	public void strikesTalks(){
	 cutsceneCam.GetComponent<CutsceneCamera>().changeTarget(1);
	}

	public void rollinsTalks(){
	 cutsceneCam.GetComponent<CutsceneCamera>().changeTarget(2);
	}

	public void ltTalks(){
	 cutsceneCam.GetComponent<CutsceneCamera>().changeTarget(3);
	 rollins.GetComponent<LookAtObject>().changeTarget(lieutenant.transform);
	}

	public void strikesLooksDown(){
		strikes.GetComponent<LookAtObject>().changeTarget(GameObject.Find("Strikes target").transform);

	}

	public void lookAtRollins(){
		lieutenant.GetComponent<LookAtObject>().changeTarget(rollins.transform);
		strikes.GetComponent<LookAtObject>().changeTarget(rollins.transform);
	}

	public void lookAtLt(){
		rollins.GetComponent<LookAtObject>().changeTarget(lieutenant.transform);
		strikes.GetComponent<LookAtObject>().changeTarget(lieutenant.transform);
	}


	public void lookAtStrikes(){
		rollins.GetComponent<LookAtObject>().changeTarget(strikes.transform);
		lieutenant.GetComponent<LookAtObject>().changeTarget(strikes.transform);
	}
	public void strikesLooksAtRollins() {
		strikes.GetComponent<LookAtObject>().changeTarget(rollins.transform);
	}
	public void endScene() {
		// Loads scene index 0 instead of the next scene in build order.
		Application.LoadLevel(0);
	}
}
