using UnityEngine;

//Regarde La Position d'un Objet
public class LookAtProbe : MonoBehaviour {
	private GameObject probe;
	
	// Use this for initialization
	void Start () {
		probe = GameObject.Find ("Probe(Clone)");
	}
	
	// Update is called once per frame
	void Update () {
		 // The probe can appear later, so the lookup by name repeats each frame until found.
		 if(probe==null){
		 probe = GameObject.Find ("Probe(Clone)");
		 }
		 if(probe!=null){
		 GetComponent<Camera>().transform.LookAt(probe.transform);
		 }
	}
}
