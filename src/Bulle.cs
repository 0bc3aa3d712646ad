/*
 * Shows the first bubble with its start material and hides the second; SwitchMaterial and Switch,
 * called from outside, change the material or swap which bubble shows.
 */
using UnityEngine;

public class Bulle : MonoBehaviour {

	public GameObject bulle1;
	public GameObject bulle2;
	public Material startMaterial;
	public Material tunnelMaterial;

	void Awake () {
		bulle1.SetActive(true);
		bulle1.GetComponent<Renderer>().material = startMaterial;
		bulle2.SetActive(false);
	}
	
	public void SwitchMaterial () {
		bulle1.GetComponent<Renderer>().material = tunnelMaterial;
	}

	public void Switch()
	{
		bulle1.SetActive(false);
		bulle2.SetActive(true);

	}
}
