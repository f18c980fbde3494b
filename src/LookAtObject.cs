using UnityEngine;

public class LookAtObject : MonoBehaviour 
{
	public Transform target;
	public float damping = 6;
	
	private bool look = true;
	private Transform originalTarget;
	
	// Use this for initialization
	public void Start () 
	{
		// With no target set, looking stays off, and lookAtOriginal turns it off again.
		if (target)
			originalTarget = target;
		else 
			look = false;
	}
	
	public void FixedUpdate()
	{
		if (look) {
			// Assumes target is set whenever look is true.
			Quaternion rotation = Quaternion.LookRotation(target.position - transform.position);
			transform.rotation =  Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
		}
	}
	
	public void stopLooking() 
	{
		look = false;
	}
	
	public void changeTarget(Transform newTarget)
	{
		target = newTarget;
		look = true;
	}
	
	public void lookAtOriginal()
	{
		target = originalTarget;
		look = originalTarget != null;
	}
}
