using UnityEngine;

public class EffectButton : MonoBehaviour
{
	public PKFxFX Fx;

	void OnGUI()
	{
		// Restart effect button
		if (Fx != null && GUI.Button(new Rect(10, Screen.height - 30 - 10, 90, 30), "Restart FX"))
		{
			// Stop then start so a click restarts the effect; the button is hidden while Fx is
			// unset.
			Fx.StopEffect();
			Fx.StartEffect();
		}
	}
   // Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
