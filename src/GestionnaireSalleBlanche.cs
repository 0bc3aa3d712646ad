/*
 * Writes alphaMat into the baby material's _alpha every frame; Flash asks the flashBlanc object's
 * DontDest to load Terrain.
 */
using UnityEngine;

public class GestionnaireSalleBlanche : MonoBehaviour {

	
	DontDest dont;


	public Material matBebe;
	public float alphaMat;

	void Start () {
		GameObject flashBlanc = GameObject.Find("flashBlanc");
		dont = flashBlanc.GetComponent<DontDest>();
	}

	void Update () {
		matBebe.SetFloat("_alpha",alphaMat);
	}

	void Flash()
	{
		dont.ChangeLvl("Terrain");
		print("tam ere");
	}

}
