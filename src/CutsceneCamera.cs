/*
 * Aims the cutscene camera at one of three preset transforms, chosen through changeTarget by the
 * scene scripts. Each physics step it either eases toward the target or snaps to it. It also draws
 * a scaled "Skip Cutscene" button that jumps to the next scene.
 */
using System;
using UnityEngine;


[Serializable]
public class CutsceneCamera : MonoBehaviour {
	
	public float damping = 6.0f; 
	public bool smooth = true;
	
	public Transform target;
	public Transform target1;
	public Transform target2;
	public Transform target3;
	public Font font;
	
	
	public void FixedUpdate () {
		if (target)
		{
			if (smooth)
			{
				// Look at and dampen the rotation
				Quaternion rotation = Quaternion.LookRotation(target.position - transform.position);
				// Each step moves the rotation part of the way toward the target. With a 0.02 s
				// step and damping 6, that is 12 percent of the remaining angle per step.
				transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
			}
			else
			{
				// Just lookat
				transform.LookAt(target);
			}
		}
		
	}
	
	public void Start () {
		// The camera opens on target1 until a scene script calls changeTarget.
		target = target1;
		// Make the rigid body not change rotation
		if (rigidbody)
			rigidbody.freezeRotation = true;
	}
	
	public void OnGUI() {
	// Scales GUI coordinates from the Menu.nativeX by Menu.nativeY layout to the actual screen
	// size, so the rects below are given in that native layout.
	GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width / Menu.nativeX, Screen.height / Menu.nativeY, 1));
	GUI.skin.font = font;
	if(GUI.Button(new Rect(Menu.nativeX/2 - 250, Menu.nativeY - 120, 500, 100), "Skip Cutscene")){
		// From scene index 21 the skip returns to scene 0 instead of loading the next index.
		if (Application.loadedLevel == 21) {
			Application.LoadLevel(0);
		} else{
		Application.LoadLevel(Application.loadedLevel + 1);
		}
	}
	}
	
	
	public void changeTarget(int num) {
		if (num == 1) {
			target = target1;
		} else if (num == 2) {
			target = target2;
		} else {
			target = target3;
		}
	}
}
