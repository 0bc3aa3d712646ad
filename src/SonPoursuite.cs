using UnityEngine;
using System.Collections;

public class SonPoursuite : MonoBehaviour {

	public AudioClip[] listAudio;
	public TBE_3DCore.TBE_Source source;
	// Use this for initialization
	void Start () {
		// With no clip there is nothing to play, so the script removes itself.
		if(listAudio.Length == 0){
			Destroy(this);
			return;
		}
		StartCoroutine(PlayList());
	}

	IEnumerator PlayList(){
		int lastRand = 0;
		while(true){
			int rand = Random.Range(0,listAudio.Length);
			
			// Yields one frame per reroll, so a repeat pick delays the next clip by a frame or
			// more.
			while(rand == lastRand && listAudio.Length > 1){
				rand = Random.Range(0,listAudio.Length);
				yield return null;
			}
			
			lastRand = rand;
			source.clip = listAudio[rand];
			source.Play();
			// Waits the full clip length so clips play back to back.
			yield return new WaitForSeconds(source.clip.length);
		}
	}

}
