/*
 * Runs a field's switch-off sequence. Deactivate darkens the light and plays the first
 * AudioSource. Five seconds later taunt plays the second source. Then it either spawns the pin
 * group after tauntLength seconds, or, for the final field, removes protection from the object
 * tagged "czarpin".
 */
using UnityEngine;

public class ForceField : MonoBehaviour 
{
	public Transform pingroup;
	public Font font;
	public string dialog = string.Empty;
	public bool finalField;
	public float tauntLength = 6;
	private bool activated = true;
	
	public void OnGUI()
	{
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width/Menu.nativeX, Screen.height/Menu.nativeY, 1)); 
		
		// Index 1 is the taunt clip, so the caption shows exactly while that clip plays; spawnPins
		// needs a third source at index 2.
		if (((AudioSource)GetComponents(typeof(AudioSource))[1]).isPlaying) {
			GUI.skin.font = font;
			GUI.Box(new Rect(Menu.nativeX/2-400, 20, 800, 60), dialog);
		}
	}
	
	public void Deactivate()
	{
		light.intensity = 0;
		activated = false;
		audio.Play();
		Invoke("taunt", 5);
	}
	
	public void taunt()
	{
		((AudioSource)GetComponents(typeof(AudioSource))[1]).Play();
		if (!finalField)
			Invoke("spawnPins", tauntLength);
		else {
			((Pin)GameObject.FindWithTag("czarpin").GetComponent(typeof(Pin))).removeProtection();
		}
	}
	
	public void spawnPins()
	{
		((AudioSource)GetComponents(typeof(AudioSource))[2]).Play();
		((PinGroup)pingroup.GetComponent(typeof(PinGroup))).spawn();
	}
}
