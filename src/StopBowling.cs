/*
 * When the player enters this trigger, bowling and its powerups end. The sound plays only if the
 * ball was bowling.
 */
using UnityEngine;

[System.Serializable]
public class StopBowling : MonoBehaviour {
	
	public void Update (){
		
	}
	
	
	public void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == "Player"){
			if(((Rollins)other.GetComponent(typeof(Rollins))).isBowling()) audio.Play();
			((Rollins)other.GetComponent(typeof(Rollins))).endBowling();
		}
	}
}
