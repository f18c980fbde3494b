/*
 * Counts the pins that check in and those knocked down. When the whole group falls, it shows the
 * strike display, and a redgroup also switches off its force field. Groups that are not spawned
 * hide their children and stay hidden until spawn is called.
 */
using UnityEngine;

[System.Serializable]
public class PinGroup : MonoBehaviour {
	
	public Transform forcefieldTarget;
	
	public int totalPins = 0;
	public int pinsDown = 0;
	public bool spawned = true;
	private GameObject strikeX;


	private bool redgroup = false;
	
	public virtual void Start () {
		strikeX = GameObject.Find("Strike X Display");
		if (tag == "redgroup") {
			redgroup = true;
		}
		if (!spawned) {
			// The one-second delay lets the child pins run Start and check in before they are
			// deactivated.
			Invoke("hide", 1);
		}
	}
	
	public virtual void Update () {
	}
	
	public virtual void hide() {
		foreach (Transform child in transform) {
			child.gameObject.active = false;
		}
	}
	
	public virtual void spawn() {
		foreach (Transform child in transform) {
			child.gameObject.active = true;
		}
	}
	
	public virtual void pinCheckIn() {
		totalPins = totalPins + 1;
	}
	
	public virtual void pinKnockDown() {
		pinsDown = pinsDown + 1;
		// A group with one pin never counts as a strike; with 6 pins, the sixth knockdown triggers
		// it.
		if ((pinsDown == totalPins) && (totalPins != 1)) {
			((DisplayOverHead)strikeX.GetComponent(typeof(DisplayOverHead))).showObject();
			if (redgroup && forcefieldTarget) {
				((ForceField)forcefieldTarget.GetComponent(typeof(ForceField))).Deactivate();
			}
		}
	}


	
}
