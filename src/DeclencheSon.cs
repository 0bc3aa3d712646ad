/*
 * When a Player-tagged collider enters the trigger, plays the TBE_Source after wait seconds, or
 * does nothing if no source is set.
 */
using UnityEngine;
using System.Collections;
using TBE_3DCore;

public class DeclencheSon : MonoBehaviour {

	public TBE_Source source;
	public float wait;

	void Start () {
	
	}

	void OnTriggerEnter(Collider obj)
	{
	if(obj.tag == "Player")
		{
			StartCoroutine(PlaySound());
		}
	}
	
	IEnumerator PlaySound () {
		yield return new WaitForSeconds(wait);
		if(source != null)
		{
			source.Play();
		}
	}
}
