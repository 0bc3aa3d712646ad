/*
 * On Player entry, waits wait seconds and raises play for one second. Three seconds after the
 * Player exits, it activates vieux and destroys this object.
 */
using UnityEngine;
using System.Collections;

public class vieux2 : MonoBehaviour {
	
	public GameObject vieux;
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
			StartCoroutine(DestroyThat());		
		}
	}
	
	IEnumerator PlayThat()
	{
		yield return new WaitForSeconds(wait);
		anim.SetBool("play", true);
		yield return new WaitForSeconds(1f);
		anim.SetBool("play",false);
	}
	
	IEnumerator DestroyThat()
	{
		yield return new WaitForSeconds(3f);
		vieux.SetActive(true);
		Destroy(gameObject);
	}
	
}
