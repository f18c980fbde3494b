/*
 * Keeps the camera trailing a target and pointed at it, and fades a plane in front of the view.
 * FixedUpdate eases the position toward a point yOffset above and zOffset behind the target.
 * LateUpdate eases the rotation toward a point rotateYOffset above the target. While fading is
 * set, Update raises the plane's alpha. endFall stops the fade, clears the plane and snaps the
 * camera into place with Reposition, which Start also calls.
 */
using UnityEngine;
	
public class CameraScript : MonoBehaviour 
{
	public Transform prefabRollins;
	
	public Transform fadePlane;
	private bool fading;
	
	public float yOffset = 5.0f;
	public float zOffset = 2.0f;
	public float damping = 2.0f;
	
	public float rotateDamping = 6.0f;
	public float rotateYOffset = 2.0f;
	
	// Use this for initialization
	public void Start () 
	{
		Reposition();
	}
	
	// Update is called once per frame
	public void Update () 
	{
		if (fading) {
			Color tempColor = fadePlane.renderer.material.color;
			// Alpha rises by 0.2 per second, so a plane starting at 0 reaches full opacity after
			// about 5 seconds.
			tempColor.a += .2f*Time.deltaTime;
			fadePlane.renderer.material.color = tempColor;
		}
	}
	
	public void FixedUpdate()
	{
		Vector3 newPos = new Vector3(prefabRollins.position.x, prefabRollins.position.y + yOffset, prefabRollins.position.z - zOffset);
		// The factor damping * deltaTime moves the camera a fixed share of the remaining gap each
		// step: 2 * 0.02 = 0.04, or 4% per fixed step.
		newPos = Vector3.Lerp(transform.position, newPos, damping * Time.deltaTime);
		transform.position = newPos;
	}
	
	// Always update camera after all other updates have occurred (We don't want camera to lag behind Rollins)
	public void LateUpdate()
	{
		Vector3 rotatePos = new Vector3(prefabRollins.position.x, prefabRollins.position.y + rotateYOffset, prefabRollins.position.z);
		Quaternion rotatePoint = Quaternion.LookRotation(rotatePos - transform.position);
		transform.rotation = Quaternion.Slerp(transform.rotation, rotatePoint, Time.deltaTime * rotateDamping);
	}
	
	public void fadeOut()
	{
		fading = true;
	}
		
	public void endFall() {
		fading = false;
		Color tempColor = fadePlane.renderer.material.color;
		tempColor.a = 0;
		fadePlane.renderer.material.color = tempColor;
		Reposition();
	}
	
	public void Reposition() {
		transform.position = new Vector3(prefabRollins.position.x, prefabRollins.position.y + yOffset, prefabRollins.position.z - zOffset);
		transform.LookAt(prefabRollins);
	}
}
