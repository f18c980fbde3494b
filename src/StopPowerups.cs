/*
 * When the player enters this trigger, any active powerups are cleared and the sound plays;
 * without a powerup, nothing happens.
 */
using UnityEngine;

[System.Serializable]
public class StopPowerups : MonoBehaviour {
	
	public void Update (){
		
	}
	
	
	public void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == "Player"){
			if(((Rollins)other.GetComponent(typeof(Rollins))).hasPowerups()){
				audio.Play();
				((Rollins)other.GetComponent(typeof(Rollins))).endPowerups();
			}
		}
	}
}
