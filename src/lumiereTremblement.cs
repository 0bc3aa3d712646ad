using UnityEngine;

public class lumiereTremblement : MonoBehaviour {
	public float minIntensity = 0.8f;
	public float maxIntensity = 1f;
	public float frequency = 1f;
	public float aberation = 1f;
	public float smooth = 1f;
	public bool activation;
	private float time;
	private float nextTimeChange;
	private float actualIntensity;
	private Light thisLight;

	// Use this for initialization
	void Awake () {
		thisLight = GetComponent<Light>();
		// Starts dark; intensity rises only once activation is set.
		thisLight.intensity = 0;
	}

	// Update is called once per frame
	void Update () {
		if(activation){
			time += Time.deltaTime;
			if(time > nextTimeChange){
				ChangeLight();
			}
			// Eases toward the target each frame instead of switching instantly.
			thisLight.intensity = Mathf.Lerp(thisLight.intensity,actualIntensity,Time.deltaTime*smooth);
		}
		else if(thisLight.intensity > 0){
			thisLight.intensity = Mathf.Lerp(thisLight.intensity, 0,Time.deltaTime*smooth);
		}
	}

	void ChangeLight(){
		// Float Range, so the next change falls anywhere from 0 to frequency + aberation seconds.
		nextTimeChange = Random.Range(0,frequency+aberation);
		actualIntensity = Random.Range(minIntensity,maxIntensity);
		time = 0;
	}
}
