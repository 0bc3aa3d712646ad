using UnityEngine;
using System.Collections;

public class SonPapaMur : MonoBehaviour {
	private TBE_3DCore.TBE_Source thisSource;

	public AudioClip[] listSoundsLoin;
	public AudioClip[] listSoundsProche;
	public bool play;
	public bool isLoin;

	private bool isPlaying;
	public float vitesse = 1.7f;
	// Use this for initialization
	void Start () {
		thisSource = GetComponent<TBE_3DCore.TBE_Source>();
	}
	
	// Update is called once per frame
	void Update () {
		// isPlaying keeps a second loop from starting while one runs; clearing play ends the loop
		// after its current wait.
		if(play && ! isPlaying){
			StartCoroutine(PlayLoop());
		}
	}

	IEnumerator PlayLoop(){
		// Starting at 0 means the first pick can never be index 0 when the list has more than one
		// clip.
		int lastSound = 0;
		isPlaying = true;

		while(play){
			int rand;

			if(isLoin){
				 rand = Random.Range(0,listSoundsLoin.Length);
				// Rerolls until the clip differs from the previous one; the length check stops an
				// endless loop with a single clip.
				while(rand == lastSound && listSoundsLoin.Length > 1){
					rand = Random.Range(0,listSoundsLoin.Length);
				}
				thisSource.clip = listSoundsLoin[rand];
			}
			else{
				 rand = Random.Range(0,listSoundsProche.Length);
				while(rand == lastSound && listSoundsProche.Length > 1){
					rand = Random.Range(0,listSoundsProche.Length);
				}
				thisSource.clip = listSoundsProche[rand];
			}
			
			// lastSound is shared between both lists, so switching isLoin compares against an
			// index from the other list.
			lastSound = rand;
			thisSource.Play();
			yield return new WaitForSeconds(vitesse);
		}
		isPlaying = false;
	}
}
