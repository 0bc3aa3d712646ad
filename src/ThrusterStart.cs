using UnityEngine;

//Fait apparaître la sonde et la remplace quand elle explose
public class ThrusterStart : MonoBehaviour {

	public GameObject probe; // Prefab de la sonde

	void Start () {
		SpawnProbe();
	}

	// ProbeController l'appelle par Invoke deux secondes après l'explosion
	void SpawnProbe () {
		GameObject newProbe = Instantiate(probe, transform.position, transform.rotation) as GameObject;
		newProbe.GetComponent<ProbeController>().spawner = this;
	}
}
