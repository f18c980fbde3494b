/*
 * Plays this object's audio and, on a schedule counted from Start, cuts the camera between three
 * speakers. It also turns Strikes toward a named marker and later back to the lieutenant, then
 * loads the next scene at 71 s.
 */
using System;
using UnityEngine;

[Serializable]
public class Cutscene11 : MonoBehaviour {
	public GameObject rollins;
	public GameObject lieutenant;
	public GameObject strikes;
	private GameObject cutsceneCam;

	public void Start () {
		audio.Play();
		cutsceneCam = GameObject.Find("Main Camera");
		Invoke("ltTalks", 11);
		Invoke("strikesTalks", 22);
		Invoke("ltTalks", 31);
		Invoke("rollinsTalks", 40);
		Invoke("ltTalks", 46);	
		Invoke("strikesTalks", 59);
		// At 59 s Strikes both takes the camera and looks at the object named "Strikes target".
		// That object must exist in the scene, or Find yields null and reading its transform
		// throws.
		Invoke("strikesLooksDown", 59);
		Invoke("lookAtLT", 65);
		Invoke("endScene", 71);
	}

	public void strikesTalks(){
	 cutsceneCam.GetComponent<CutsceneCamera>().changeTarget(2);
	}
	public void rollinsTalks(){
	 cutsceneCam.GetComponent<CutsceneCamera>().changeTarget(1);
	}
	public void ltTalks(){
	 cutsceneCam.GetComponent<CutsceneCamera>().changeTarget(3);
	}
	public void lookAtLT(){
		strikes.GetComponent<LookAtObject>().changeTarget(lieutenant.transform);
	}
	public void strikesLooksDown(){
		strikes.GetComponent<LookAtObject>().changeTarget(GameObject.Find("Strikes target").transform);
	}
	public void endScene() {
		Application.LoadLevel(Application.loadedLevel + 1);
	}
}
