using UnityEngine;
using System.Collections;

public class SonStart : MonoBehaviour {

	public bool isTBESource;
	public float decalage;

	void Awake(){
		DontDestroyOnLoad(gameObject);
		// The Sound tag lets the scene switcher find and destroy this object on level change.
		gameObject.tag = "Sound";
	}
	// Use this for initialization
	void Start () {
		StartCoroutine(DemarrageSon());


	}

	IEnumerator DemarrageSon(){
		// A positive offset delays the start.
		if(decalage > 0){
			yield return new WaitForSeconds(decalage);
		}

		if(isTBESource){
			TBE_3DCore.TBE_Source source = GetComponent<TBE_3DCore.TBE_Source>();
			// A negative offset starts playback that many seconds into the clip, e.g. -1.5 skips
			// the first 1.5 s.
			if(decalage < 0){
				source.time = Mathf.Abs(decalage);
			}

			source.Play();
			// Destroys after the full clip length even when playback began partway in.
			StartCoroutine(WaitThat(source.clip.length));
		}
		else{
			AudioSource audSou = GetComponent<AudioSource>();
			if(decalage < 0){
				audSou.time = Mathf.Abs(decalage);
			}
			audSou.Play();
			StartCoroutine(WaitThat(audSou.clip.length));
		}
		
	}

	IEnumerator WaitThat(float temps){
		yield return new WaitForSeconds(temps);
		Destroy(this.gameObject);
	}
	
}
