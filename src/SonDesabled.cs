using UnityEngine;
using System.Collections;

public class SonDesabled : MonoBehaviour {
	public AudioSource sound;
	void Awake(){
		sound = GetComponent<AudioSource>();
		StartCoroutine(DeleteThat());
	}

	IEnumerator DeleteThat(){
		// Hides the object once its clip has played through; needs an AudioSource with a clip on
		// the same object.
		yield return new WaitForSeconds(sound.clip.length);
		this.gameObject.SetActive(false);
	}
	
}
