/*
 * Plays its audio the first time an object tagged "Player" enters the trigger, and captions dialog
 * at the top of the screen while the clip plays.
 */
using UnityEngine;

public class SoundCollider : MonoBehaviour 
{
	public string dialog = string.Empty;
	public Font font;
	
	bool played;
	
	// Update is called once per frame
	public void Update () 
	{
	
	}


	public void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player") {
			// played makes this one-shot, so later entries do nothing even after the clip has
			// ended.
			if (!played) {
				audio.Play();
				played = true;
			}
		}
	}
	
	public void OnGUI()
	{
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width/Menu.nativeX, Screen.height/Menu.nativeY, 1)); 
		
		if (audio.isPlaying) {
			GUI.skin.font = font;
			GUI.Box(new Rect(Menu.nativeX/2-400, 20, 800, 60), dialog);
		}
	}
}
