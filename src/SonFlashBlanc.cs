using UnityEngine;
using System.Collections;

public class SonFlashBlanc : MonoBehaviour {
	public GameObject[] sonsFlash;
	// Use this for initialization
	void Awake(){
		// Survives a scene load so the delayed flash sound still plays.
		DontDestroyOnLoad(gameObject);
		StartCoroutine(Flash());
	}

	IEnumerator Flash(){
		// Picked before the wait; an empty array makes the later index throw.
		int rand = Random.Range(0,sonsFlash.Length);
		yield return new WaitForSeconds(2f);
		sonsFlash[rand].SetActive(true);
		yield return new WaitForSeconds(7f);
		// Destroys the holder nine seconds after start; the activated sound object is not
		// destroyed here.
		Destroy(this.gameObject);
	}
}
