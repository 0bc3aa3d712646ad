/*
 * Repeats forever: while play is true, it puts a random clip on a random TBE_Source, plays it, and
 * waits 5 to 15 seconds. Setting play false pauses the loop.
 */
using UnityEngine;
using System.Collections;
using TBE_3DCore;

public class SonVieux : MonoBehaviour {

	public TBE_Source[] sourceAudio;
	public AudioClip[] listAudio;

	public bool play;

	void Start () {
		StartCoroutine(PlaySoundAt());
	}

	IEnumerator PlaySoundAt()
	{
		play = true;
		
		while(true)
		{
			while(!play)
			{
				yield return null;
			}


		int choixCoter = Random.Range(0, sourceAudio.Length);
		int choixSon = Random.Range(0, listAudio.Length);
		sourceAudio[choixCoter].clip = listAudio[choixSon];
		sourceAudio[choixCoter].Play();
		
		
		yield return new WaitForSeconds(5f + Random.Range(0f,10f));
		}
	}
}
