using UnityEngine;

public class MidwayPoint : MonoBehaviour 
{
	private bool activated;
	
	public void Update () 
	{

	}
	
	public void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player") {
			// Fires once; later entries leave the checkpoint and player as they are.
			if (!activated) {
				((Rollins)other.GetComponent(typeof(Rollins))).becomeMidway();
				// Turns the marker blue: r 0.1, g 0.1, b 1, with alpha left unchanged.
				Color tempColor = renderer.material.color;
				tempColor.g = .1f;
				tempColor.b = 1;
				tempColor.r = .1f;
				renderer.material.color = tempColor;
				audio.Play();
				activated = true;
			}
		}
	}
}
