/*
 * Plays this object's audio and animates Rollins' gaze by pointing LookAtObject at four named
 * marker objects in turn. It turns on a spotlight at 8 s and alternates the camera between two
 * speakers, then loads the next scene at 69 s.
 */
using System;
using UnityEngine;

[Serializable]
public class Cutscene9 : MonoBehaviour {
	public GameObject rollins;
	public GameObject lieutenant;
	public GameObject strikes;
	private GameObject cutsceneCam;

	public void Start () {
		audio.Play();
		cutsceneCam = GameObject.Find("Main Camera");
		// Rollins glances left and right every two seconds, at 1, 3, 5 and 7 s, before the light
		// comes on at 8 s.
		Invoke("rollinsLooksLeft", 1);
		Invoke("rollinsLooksRight", 3);
		Invoke("rollinsLooksLeft", 5);
		Invoke("rollinsLooksRight", 7);
		Invoke("turnOnLight", 8);
		Invoke("rollinsLooksUp", 9);
		Invoke("czarTalks", 9);
		Invoke("rollinsTalks", 16);
		Invoke("czarTalks", 20);
		Invoke("rollinsTalks", 33);
		Invoke("rollinsLooksDown", 37);
		Invoke("czarTalks", 43);
		Invoke("rollinsLooksUp", 43);
		Invoke("rollinsTalks", 61);
		Invoke("endScene", 69);
	}

	public void czarTalks(){
	 cutsceneCam.GetComponent<CutsceneCamera>().changeTarget(2);
	}
	public void rollinsTalks(){
	 cutsceneCam.GetComponent<CutsceneCamera>().changeTarget(1);
	}
	public void rollinsLooksUp(){
		// Each look helper finds its marker by name when it fires, so the objects named LookUp,
		// LookDown, LookLeft and LookRight must exist in the scene.
		rollins.GetComponent<LookAtObject>().changeTarget(GameObject.Find("LookUp").transform);
	}
	public void rollinsLooksDown(){
		rollins.GetComponent<LookAtObject>().changeTarget(GameObject.Find("LookDown").transform);
	}
	public void rollinsLooksLeft(){
		rollins.GetComponent<LookAtObject>().changeTarget(GameObject.Find("LookLeft").transform);
	}
	public void rollinsLooksRight(){
		rollins.GetComponent<LookAtObject>().changeTarget(GameObject.Find("LookRight").transform);
	}
	public void turnOnLight() {
		// Sets the intensity of the light on the object named "Spotlight" to 8. That object must
		// exist and carry a Light component.
		GameObject.Find("Spotlight").transform.light.intensity = 8;

	}
	public void endScene() {
		Application.LoadLevel(Application.loadedLevel + 1);
	}
}
