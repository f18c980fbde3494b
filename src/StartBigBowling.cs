/*
 * When the player enters this trigger, the ball starts big bowling and this object's sound plays.
 */
using UnityEngine;

[System.Serializable]
public class StartBigBowling : MonoBehaviour {
	
	public void Update (){
		
	}
	
	
	public void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == "Player"){
			((Rollins)other.GetComponent(typeof(Rollins))).beginBigBowling ();
			audio.Play();
		}
	}
}
