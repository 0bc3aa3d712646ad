using UnityEngine;

public class SonRandomDebut : MonoBehaviour {
	private TBE_3DCore.TBE_Source thisSource;
	// Use this for initialization
	void Start () {
		thisSource = GetComponent<TBE_3DCore.TBE_Source>();
		// A random 0–2 second delay keeps several copies from starting in unison.
		thisSource.PlayDelayed(Random.Range(0f,2f));
	}

	// Update is called once per frame
	void Update () {
		
	}
}
