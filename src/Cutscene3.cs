/*
 * Plays this object's audio and cuts the camera between three speakers on a Start-relative
 * schedule. At 20 s Rollins and Strikes turn to the lieutenant; at 28 s Rollins and the lieutenant
 * turn to Strikes. The next scene loads at 35 s.
 */
using System;
using UnityEngine;

[Serializable]
public class Cutscene3 : MonoBehaviour {
	public GameObject rollins;
	public GameObject lieutenant;
	public GameObject strikes;
	private GameObject cutsceneCam;

	public void Start () {
		audio.Play();
		cutsceneCam = GameObject.Find("Main Camera");
		Invoke("strikesTalks", 7);
		Invoke("rollinsTalks", 14);
		Invoke("ltTalks", 20);
		Invoke("lookAtLT", 20);
		Invoke("strikesTalks", 28);
		Invoke("lookAtStrikes", 28);
		Invoke("endScene", 35);
	}

	public void strikesTalks(){
	 cutsceneCam.GetComponent<CutsceneCamera>().changeTarget(2);
	}
	public void rollinsTalks(){
	 cutsceneCam.GetComponent<CutsceneCamera>().changeTarget(1);
	}
	public void lookAtLT(){
		rollins.GetComponent<LookAtObject>().changeTarget(lieutenant.transform);
		strikes.GetComponent<LookAtObject>().changeTarget(lieutenant.transform);
	}
	public void lookAtStrikes(){
		rollins.GetComponent<LookAtObject>().changeTarget(strikes.transform);
		// Unlike the other look helpers here, this one needs a LookAtObject component on the
		// lieutenant as well.
		lieutenant.GetComponent<LookAtObject>().changeTarget(strikes.transform);
	}
	public void ltTalks(){
	 cutsceneCam.GetComponent<CutsceneCamera>().changeTarget(3);
	}
	public void endScene() {
		Application.LoadLevel(Application.loadedLevel + 1);
	}
}
