/*
 * Plays dialog clips in the order of calls, and captions each playing AudioSource with the string
 * at the same index.
 */
using UnityEngine;

public class GatewayDialog : MonoBehaviour 
{
	public Font font;
	public string[] dialog;
	
	private int dialogNum;	
	
	public void OnGUI()
	{
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width/Menu.nativeX, Screen.height/Menu.nativeY, 1)); 
		
		// Every dialog entry needs an AudioSource at the same index.
		for (int i = 0; i < dialog.Length; i++) {
			if (((AudioSource)GetComponents(typeof(AudioSource))[i]).isPlaying) {
				GUI.skin.font = font;
				GUI.Box(new Rect(Menu.nativeX/2-400, 20, 800, 60), dialog[i]);
			}
		}
	}
	
	public void PlayDialog()
	{
		// Calls 0 and 1 play sources 0 and 1, call 2 plays nothing, call 3 plays source 2, and
		// later calls play nothing while the counter keeps rising.
		if (dialogNum < 2)
			((AudioSource)GetComponents(typeof(AudioSource))[dialogNum]).Play();
		// For Czar Dialog
		else if (dialogNum == 3) 
			((AudioSource)GetComponents(typeof(AudioSource))[2]).Play();
		dialogNum += 1;
	}
}
