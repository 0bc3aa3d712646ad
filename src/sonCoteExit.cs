using UnityEngine;
using System.Collections;

public class sonCoteExit : MonoBehaviour {

	public float speed;
	private bool waitFinished;
	private TBE_3DCore.TBE_Source thisSource;
	private GameObject cam;

	public float dist;
	public float volume;

	private float minVitesse = 5;
	private float maxVitesse = 80;

	private float maxPitch = 1;
	// Use this for initialization
	void Start () {
		DontDestroyOnLoad(gameObject);
		thisSource = GetComponent<TBE_3DCore.TBE_Source>();


		cam = GameObject.FindWithTag("MainCamera");

		thisSource.volume = volume;
		// Random pitch in 0–2 varies each spawned copy.
		thisSource.pitch = Random.Range(0f,2f);

		thisSource.maximumDistance = dist;
		// Minimum distance is a quarter of the maximum, e.g. dist 8 gives 2.
		thisSource.minimumDistance = dist / 4;
		StartCoroutine(FinSon());


	}

	IEnumerator FinSon(){
		// Each spawned sound lives three seconds regardless of clip length.
		yield return new WaitForSeconds(3f);
		Destroy(this.gameObject);
	}

	
}
