/*
 * Drives a timed cutscene in which each step schedules the next. Start plays this object's audio
 * and queues camera switches with Invoke; ltEnter slides the lieutenant along negative x in Update
 * until ltStop clears isMoving and hands off to moreCutscene. moreCutscene then schedules
 * lastCutscene, and lastCutscene schedules endScene.
 */
using System;
using UnityEngine;

[Serializable]
public class Cutscene1 : MonoBehaviour {
	public GameObject rollins;
	public GameObject lieutenant;
	public GameObject strikes;
	/// <summary>
	/// Units per second. Over ltEnter's 8-second walk at 2.0, the lieutenant moves about 16 units.
	/// </summary>
	public float moveSpeed = 2.0f;
	private GameObject cutsceneCam;
	private bool isMoving;

	public void Start () {
		audio.Play();
		cutsceneCam = GameObject.Find("Main Camera");
		Invoke("strikesTalks", 9);
		Invoke("rollinsTalks", 30);
		Invoke("ltEnter", 44);
	}

	public void Update () {
		if(isMoving){
			Vector3 position = lieutenant.transform.position;
			// Scaling by Time.deltaTime keeps the speed the same whatever the frame rate.
			position.x -= moveSpeed * Time.deltaTime;
			lieutenant.transform.position = position;
		}	
	}

	public void moreCutscene(){
		rollins.GetComponent<LookAtObject>().lookAtOriginal();
		rollinsTalks();
		Invoke("strikesTalks", 4);
		Invoke("strikesLooksDown", 16);
		// These delays count from when moreCutscene runs, not from Start. ltStop fires at 44 + 8 =
		// 52 s, so lastCutscene runs at 70 s and its endScene at 70 + 42 = 112 s.
		Invoke("lastCutscene", 18);
	}

	public void lastCutscene(){
		rollins.GetComponent<LookAtObject>().changeTarget(lieutenant.transform);
		strikes.GetComponent<LookAtObject>().changeTarget(lieutenant.transform);
		ltTalks();
		Invoke("strikesTalks", 20);
		Invoke("finalTurn", 20);
		Invoke("rollinsTalks", 35);
		Invoke("endScene", 42);
	}

	public void strikesTalks(){
	 cutsceneCam.GetComponent<CutsceneCamera>().changeTarget(2);
	}

	public void rollinsTalks(){
	 cutsceneCam.GetComponent<CutsceneCamera>().changeTarget(1);
	}

	public void strikesLooksDown(){
		strikes.GetComponent<LookAtObject>().changeTarget(GameObject.Find("Strikes target").transform);
	}

	public void finalTurn(){
		rollins.GetComponent<LookAtObject>().changeTarget(strikes.transform);
		strikes.GetComponent<LookAtObject>().changeTarget(rollins.transform);
	}

	public void ltTalks(){
		cutsceneCam.GetComponent<CutsceneCamera>().changeTarget(3);
	}

	public void ltEnter(){
		rollins.GetComponent<LookAtObject>().changeTarget(lieutenant.transform);
		ltTalks();
		isMoving = true;
		Invoke("ltStop", 8);
	}

	public void ltStop(){
		isMoving = false;
		moreCutscene();
	}

	public void endScene() {
		Application.LoadLevel(Application.loadedLevel + 1);
	}
}
