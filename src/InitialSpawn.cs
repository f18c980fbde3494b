using UnityEngine;

public class InitialSpawn : MonoBehaviour 
{
	public Transform target;
	
	// Use this for initialization
	public void Start () 
	{
		// Copies the position only once, at start.
		transform.position = target.position;
	}
	
	// Update is called once per frame
	public void Update () 
	{
		
	}
}
