/*
 * Drives the parent object along world z through three states kept in two flags: idle, turning on
 * after the player enters the trigger, and activated once the parent passes Rollins. While turning
 * on it speeds up, brightens every child light and then calls activate. Once activated it either
 * moves at moveSpeed or copies Rollins' own z movement. restart returns the parent to its starting
 * z and turns the lights off. Every child transform must carry a Light.
 */
using UnityEngine;

[System.Serializable]
public class MovingPlatform : MonoBehaviour {

	public float moveSpeed = 10.0f;
	public float acceleration = 1.0f;
	public float maxBright = 6.0f;
	public float lightAcceleration = 0.2f;

	
	private GameObject prefabRollins;

	private bool activated = false;
	private bool turningOn = false;


	private float currSpeed;
	private float initialZ;
	private float oldRollinsZ;

	public bool automove = false;


	public virtual void Start () {
		prefabRollins = GameObject.Find("Rollins");
		// The parent's starting z is saved here so restart can put it back.
		initialZ = transform.parent.position.z;
		restart();
	}
	
	public virtual void FixedUpdate () {
		if (activated) {
			// This speed check comes first, so the restart branch is reached only while Rollins
			// moves forward at 3 or more.
			if (prefabRollins.rigidbody.velocity.z < 3.0f) {
				transform.parent.position = new Vector3(transform.parent.position.x, transform.parent.position.y, transform.parent.position.z + (moveSpeed * Time.deltaTime));
				automove = true;
			} else if (prefabRollins.transform.position.z < 0.0f) {
				restart();
			} else {
				// The parent moves by Rollins' z change since the last step; activate seeds
				// oldRollinsZ, so the first step has no jump.
				transform.parent.position = new Vector3(transform.parent.position.x, transform.parent.position.y, transform.parent.position.z + (prefabRollins.transform.position.z - oldRollinsZ));
				oldRollinsZ = prefabRollins.transform.position.z;

				automove = false;
			}
			
		} else if (turningOn) {
			// The check comes before the add, so with acceleration 1 and moveSpeed 10, currSpeed
			// grows by 1 per second and stops growing once it passes 8.
			if (currSpeed < (moveSpeed - 2)) {
				currSpeed += Time.deltaTime * acceleration;
			}
		
			transform.parent.position = new Vector3(transform.parent.position.x, transform.parent.position.y, transform.parent.position.z + (currSpeed * Time.deltaTime));
			foreach (Transform t in transform) {
				t.light.intensity += lightAcceleration * Time.deltaTime;
			}
			
			if (transform.parent.position.z > prefabRollins.transform.position.z) {
				activate();
			}
		}
	}
	
	public virtual void OnTriggerEnter (Collider other) {
		if ((other.gameObject.tag == "Player") && (activated == false)) {
			turningOn = true;
			currSpeed = 0;
		}
	}
	
	public virtual void activate() {
		activated = true;
		turningOn = false;
		oldRollinsZ = prefabRollins.transform.position.z;		
		audio.Play();
		foreach (Transform t in transform) {
			t.light.intensity = maxBright;
		}
	}
	
	public virtual void restart() {
		activated = false;
		turningOn = false;
		transform.parent.position = new Vector3(transform.parent.position.x, transform.parent.position.y, initialZ);
		currSpeed = 0;
		foreach (Transform t in transform) {
			t.light.intensity = 0;
		}
	}
}
