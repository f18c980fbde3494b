/*
 * Shows an object hovering yOffset above the target that spins and fades out. showObject sets
 * alpha to 0.9, plays the sound and schedules hideObject for 5 seconds later. hideObject zeroes
 * alpha and stops LateUpdate from moving the object.
 */
using UnityEngine;

public class DisplayOverHead : MonoBehaviour 
{
	public Transform prefabRollins;
	
	public float yOffset = 1.5f;
	public float rotateAngle = 5.0f;
	
	private bool display;
	
	// Use this for initialization
	public void Start () 
	{
		hideObject();
	}
	
	// Update is called once per frame
	public void Update () 
	{
		
	}
	
	public void LateUpdate()
	{
		if (display) {
			transform.position = new Vector3(prefabRollins.position.x, prefabRollins.position.y + yOffset, prefabRollins.position.z);
			transform.Rotate(Vector3.up * rotateAngle * Time.deltaTime);
			Color tempColor = renderer.material.color;
			// At 0.18 per second, alpha falls from 0.9 to 0 in 5 seconds, which matches the hide
			// delay.
			tempColor.a -= .18f*Time.deltaTime;
			renderer.material.color = tempColor;
		}
	}
	
	public void showObject() 
	{
		Color tempColor = renderer.material.color;
		tempColor.a = .9f;
		renderer.material.color = tempColor;
		
		display = true;
		
		// Cancelling first means a repeat call within 5 seconds restarts the full timer instead of
		// hiding early.
		CancelInvoke("hideObject");
		Invoke("hideObject", 5);
		
		audio.Play();
	}
	
	public void hideObject() {
		display = false;
		Color tempColor = renderer.material.color;
		tempColor.a = 0;
		renderer.material.color = tempColor;
	}
}
