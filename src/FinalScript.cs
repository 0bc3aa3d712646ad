using UnityEngine;

public class FinalScript : MonoBehaviour {
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Return)){
			// Expects an object named flashBlanc with DontDest present, or this throws.
			GameObject obj = GameObject.Find("flashBlanc");
			DontDest currentScript = obj.GetComponent<DontDest>();
			currentScript.ChangeLvl("Intro");
		}
	}
}
