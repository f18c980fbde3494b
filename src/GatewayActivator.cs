/*
 * Activate lights the object and plays its sound, activates the portal, and asks the "Gateway
 * Dialog" object found in Start to play its next line.
 */
using UnityEngine;

public class GatewayActivator : MonoBehaviour 
{
	public Transform portal;
	
	GameObject gatewayDialog;
	
	private bool activated;

	public void Start()
	{
		// The light stays dark until Activate sets it to 8.
		light.intensity = 0;
		gatewayDialog = GameObject.Find("Gateway Dialog");
	}	
	
	public void Activate()
	{
		// Makes finish game door physically "glow" (visible)
		light.intensity = 8;
		activated = true;
		audio.Play();
		
		// Activate portal
		((Portal)portal.GetComponent(typeof(Portal))).gatewayActivate();
		
		((GatewayDialog)gatewayDialog.GetComponent(typeof(GatewayDialog))).PlayDialog();
	}
}
