/*
 * Models a single bowling pin that registers with the PinController and its parent PinGroup in
 * Start and takes its kind from its tag. A czarpin also counts as a kingpin and starts kinematic
 * until removeProtection. Each frame, manageDown checks whether the pin has tipped over or fallen
 * below deadHeight. setDown, guarded by the down flag, reports the knockdown to both counters once
 * and runs the kingpin, redpin or czarpin effects. While visible, manageMovements keeps
 * rescheduling itself to make the pin hop or wobble at random.
 */
using UnityEngine;

[System.Serializable]
public class Pin : MonoBehaviour {

	public Transform gatewayTarget;
	public float jumpVelocity = 6.0f;
	public float wobbleVelocity = 0.5f;
	public float deadHeight = -10.0f;
	public float centerOfMass = 1.0f;
	public float noNoiseLimit = 5.0f;
	public float loudNoiseLimit = 10.0f;
	public float soundEffectPitchRandomness = 0.05f;

	private GameObject pinController;

	private bool down = false;
	private bool kingpin = false;
	private bool redpin = false;
	private bool czarpin = false;

	private float timeScale;

	public virtual void Start () {
		pinController = GameObject.Find("Pin Controller");
		((PinController)pinController.GetComponent(typeof(PinController))).pinCheckIn();
		((PinGroup)transform.parent.GetComponent(typeof(PinGroup))).pinCheckIn();
		rigidbody.centerOfMass = new Vector3(0, 0, centerOfMass);
		if (tag == "kingpin") {
			kingpin = true;
		}
		if (tag == "redpin") {
			redpin = true;
			renderer.materials[1].color = Color.red;
		}
		if (tag == "czarpin") {
			czarpin = true;
			kingpin = true;
			renderer.materials[1].color = Color.red;
			rigidbody.isKinematic = true;
		}
		// Because czarpin also sets kingpin, it keeps its red colour and gets no random face
		// texture.
		if (!kingpin && !redpin) {
			renderer.materials[1].mainTexture = ((PinController)pinController.GetComponent(typeof(PinController))).getRandomFace();
		}

	}
	
	public virtual void Update () {	
		manageDown();
	}
	
	public virtual void removeProtection() {
		rigidbody.isKinematic = false;
	}
	
	public virtual void OnCollisionEnter(Collision other) {
		if (other.gameObject.tag == "Player" || other.gameObject.tag == "pin" || other.gameObject.tag == "redpin") {

			Vector3 vDif = rigidbody.velocity - other.collider.rigidbody.velocity;
			// The limits are compared with squared speed, so a loudNoiseLimit of 10 means a
			// relative speed above about 3.16.
			float colSpeed = vDif.sqrMagnitude;
			if (colSpeed > loudNoiseLimit && (other.gameObject.tag == "pin" || other.gameObject.tag == "redpin") && !down) {
				// Loud pin-on-pin hits use the second AudioSource, so the pin needs at least two
				// of them; other hits use the first.
				AudioSource asource = (AudioSource)GetComponents(typeof(AudioSource))[1];
				if (!asource.isPlaying) {
					asource.pitch = Random.Range(1 - soundEffectPitchRandomness, 1 + soundEffectPitchRandomness);
					asource.Play();
				}
			} else if ( colSpeed > noNoiseLimit) {// and not playing right now
				if (!audio.isPlaying) {
					if (!kingpin) {
						audio.pitch = Random.Range(0.8f - soundEffectPitchRandomness, 0.8f + soundEffectPitchRandomness);
					}
					// A kinematic czarpin stays silent on soft hits until removeProtection is
					// called.
					if (!rigidbody.isKinematic)
						audio.Play();
				}
			}
		}
	}
	
	public virtual void manageMovements() {
		// A value above 2 out of 0 to 3 gives about a one-in-three chance of a hop; a downed pin
		// always wobbles.
		if ((Random.Range(0.0f, 3.0f) > 2.0f) && !down) {
			if (!kingpin) {
				Vector3 jump = rigidbody.velocity;
				jump.y = jumpVelocity;
				rigidbody.velocity = jump;
			} else {
				Vector3 jump = rigidbody.velocity;
				jump.y = jumpVelocity/2;
				rigidbody.velocity = jump;
			}
		} else {
			Vector3 wobble = rigidbody.velocity;
			wobble.x = wobbleVelocity;
			rigidbody.velocity = wobble;
		}
		// The method reschedules itself 8 to 20 seconds ahead and repeats until OnBecameInvisible
		// cancels it.
		Invoke("manageMovements", Random.Range(8.0f, 20.0f));
	}
	
	
	public virtual void OnBecameVisible() {
		if (!czarpin) {
			Invoke("manageMovements", Random.Range(1.0f, 15.0f));
		}
	}
	
	public virtual void OnBecameInvisible() {
		CancelInvoke("manageMovements");
	}
	
	public virtual void manageDown() {
		if (!down) {
			// eulerAngles.x runs from 0 to 360, so the band from 230 to 310 catches a pin lying
			// near 270, which is tipped a quarter turn about x.
			if ((transform.eulerAngles.x > 230) && (transform.eulerAngles.x < 310)) {
				setDown();
			}
		}
			
		// This check runs even when the pin is already down; setDown's guard stops the counters
		// from being raised twice.
		if (transform.position.y < deadHeight) {
			setDown();
			// Destroying the pin cancels makeTimeNormal, so the czar pin ends its slow motion here.
			if (czarpin) makeTimeNormal();
			Destroy(gameObject);
		}
	}
	
	public virtual void setDown() {
		if (!down) {
			if (czarpin) {
				rigidbody.useGravity = false;
				Vector3 velocity = rigidbody.velocity;
				velocity.z = 15;
				velocity.y = 0.05f;
				rigidbody.velocity = velocity;
				// The previous time scale is saved for makeTimeNormal. Invoke counts scaled time,
				// so at 0.5 the restore comes about 4 real seconds later.
				timeScale = Time.timeScale;
				Time.timeScale = 0.5f;
				Invoke("makeTimeNormal", 2.0f);
			}
			down = true;
			((PinController)pinController.GetComponent(typeof(PinController))).pinKnockDown();
			((PinGroup)transform.parent.GetComponent(typeof(PinGroup))).pinKnockDown();
			renderer.material.color = Color.gray;
			renderer.materials[1].color = Color.gray;
			if (kingpin) {
				((PinController)pinController.GetComponent(typeof(PinController))).kingpinDown();
			}
			// A redpin activates its gateway and calls Rollins' oneup only if gatewayTarget is
			// assigned.
			if (redpin && gatewayTarget) {
				((GatewayActivator)gatewayTarget.GetComponent(typeof(GatewayActivator))).Activate();
				((Rollins)GameObject.Find("Rollins").GetComponent(typeof(Rollins))).oneup();
			}
		}
	}
	
	public virtual void makeTimeNormal() {
		Time.timeScale = timeScale;
	}

}
