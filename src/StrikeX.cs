/*
 * Shows a marker above the target that spins and fades. showStrike sets alpha to 0.9, plays the
 * sound and schedules hideStrike for 5 seconds later. hideStrike zeroes alpha and stops LateUpdate
 * from following the target. Start hides the marker immediately.
 */
using UnityEngine;

public class StrikeX : MonoBehaviour 
{
	public Transform prefabRollins;
	
	public float yOffset = 1.5f;
	public float rotateAngle = 5.0f;
	
	private bool display;
	
	// Use this for initialization
	public void Start () 
	{
		hideStrike();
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
			// Alpha goes from 0.9 to 0 at 0.18 per second, in 5 seconds, matching the hideStrike
			// delay.
			tempColor.a -= .18f*Time.deltaTime;
			renderer.material.color = tempColor;
		}
	}
	
	public void showStrike() 
	{
		Color tempColor = renderer.material.color;
		tempColor.a = .9f;
		renderer.material.color = tempColor;
		
		display = true;
		
		// Cancelling first means a second strike within 5 seconds restarts the full timer.
		CancelInvoke("hideStrike");
		Invoke("hideStrike", 5);
		
		audio.Play();
	}
	
	public void hideStrike() {
		display = false;
		Color tempColor = renderer.material.color;
		tempColor.a = 0;
		renderer.material.color = tempColor;
	}
}
