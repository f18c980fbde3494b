/*
 * Teleports the player once no gateways are still needed. Each gatewayActivate lowers the count,
 * and the particles are switched on at zero.
 */
using UnityEngine;

[System.Serializable]
public class Portal : MonoBehaviour {
	
	public Transform destination;
	
	public int gatewaysNeeded = 0;

	public virtual void Start () {
		if (gatewaysNeeded > 0) {
			particleEmitter.emit = false;
		}
	}
	
	public virtual void OnTriggerEnter (Collider other) {
		if ((other.gameObject.tag == "Player") && (gatewaysNeeded < 1)) {
			((Rollins)other.GetComponent(typeof(Rollins))).teleport(destination);
			audio.Play();
		}
	}
	
	public virtual void gatewayActivate() {
		gatewaysNeeded--;
		// Further calls push the count below zero; the portal stays open because entry checks for
		// a value below 1.
		if (gatewaysNeeded == 0) {
			particleEmitter.emit = true;
		}
	}
}
