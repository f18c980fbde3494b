/*
 * Plays this object's audio and alternates the camera between the lieutenant and Strikes. Each
 * camera cut also turns Rollins toward whoever is speaking. Strikes looks down at a marker at 41 s
 * and the lieutenant turns to Rollins at 48 s; the next scene loads at 66 s.
 */
using System;
using UnityEngine;

[Serializable]
public class Cutscene5 : MonoBehaviour {
	public GameObject rollins;
	public GameObject lieutenant;
	public GameObject strikes;
	private GameObject cutsceneCam;

	public void Start () {
		audio.Play();
		cutsceneCam = GameObject.Find("Main Camera");
		Invoke("ltTalks", 5);
		Invoke("strikesTalks", 15);
		Invoke("ltTalks", 23);
		Invoke("strikesTalks", 36);
		Invoke("strikesLooksDown", 41);
		Invoke("ltTalks", 48);
		Invoke("lookAtRollins", 48);
		Invoke("endScene", 66);

	}

	public void strikesTalks(){
		cutsceneCam.GetComponent<CutsceneCamera>().changeTarget(2);
		// Turning Rollins inside the camera cut keeps Rollins facing the current speaker without a
		// separate Invoke.
		rollins.GetComponent<LookAtObject>().changeTarget(strikes.transform);
	}
	public void rollinsTalks(){
	 cutsceneCam.GetComponent<CutsceneCamera>().changeTarget(1);
	}
	public void ltTalks(){
		cutsceneCam.GetComponent<CutsceneCamera>().changeTarget(3);
		rollins.GetComponent<LookAtObject>().changeTarget(lieutenant.transform);
	}
	public void strikesLooksDown(){
		// Finds the marker by name on each call, so an object named "Strikes target" must be in
		// the scene.
		strikes.GetComponent<LookAtObject>().changeTarget(GameObject.Find("Strikes target").transform);
	}
	public void lookAtRollins(){
		lieutenant.GetComponent<LookAtObject>().changeTarget(rollins.transform);
	}
	public void endScene() {
		Application.LoadLevel(Application.loadedLevel + 1);
	}
}
