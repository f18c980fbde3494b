/*
 * When the player enters this trigger, the jumpless powerup is switched on and this object's sound
 * plays.
 */
using UnityEngine;

[System.Serializable]
public class StartJumpless : MonoBehaviour {
	
	public void Update (){
		
	}
	
	
	public void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == "Player"){
			((Rollins)other.GetComponent(typeof(Rollins))).beginJumpless ();
			audio.Play();
		}
	}
}
