/*
 * Moves the effect onto the target's position in each LateUpdate, after movement has run;
 * enableSmoke and disableSmoke switch its particle emission.
 */
using UnityEngine;

public class PowerupEffect : MonoBehaviour 
{
	public Transform prefabRollins;
	
	// Use this for initialization
	public void Start () 
	{
	
	}
	
	public void LateUpdate()
	{
		transform.position = prefabRollins.position;
	}
	
	public void enableSmoke()
	{
		particleEmitter.emit = true;
	}
	
	public void disableSmoke()
	{
		particleEmitter.emit = false;
	}
	
	public void doubleSize()
	{
		
	}
	
	public void normalSize()
	{
		
	}
	
}
