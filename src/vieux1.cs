/*
 * On Player entry, waits wait seconds and then raises the animator's play flag for one second. On
 * Player exit the object deactivates, which also stops that coroutine.
 */
using UnityEngine;
using System.Collections;
using TBE_3DCore;

public class vieux1 : MonoBehaviour {

	public Animator anim;
	public float wait;

	void OnTriggerEnter(Collider obj)
	{
		if(obj.tag == "Player")
		{
			StartCoroutine(PlayThat());
		}
	}
	
	void OnTriggerExit(Collider obj)
	{
		if(obj.tag == "Player")
		{
			gameObject.SetActive(false);		
		}
	}

	IEnumerator PlayThat()
	{
		print("debut");
		yield return new WaitForSeconds(wait);
		anim.SetBool("play", true);
		yield return new WaitForSeconds(1f);
		anim.SetBool("play",false);
	}
}
