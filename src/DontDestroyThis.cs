using UnityEngine;

public class DontDestroyThis : MonoBehaviour {

	void Start () {
		// Survives scene loads, so this object persists through level changes.
		DontDestroyOnLoad(gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
