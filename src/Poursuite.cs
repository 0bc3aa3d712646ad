/*
 * Each frame, sets the character's path alpha to the camera's alpha plus addAlpha; Frappe raises
 * the frappe flag for half a second.
 */
using UnityEngine;
using System.Collections;

public class Poursuite : MonoBehaviour {

	public float addAlpha;
	public MegaPathFollow perso;
	public MegaPathFollow cam;
	public Animator animPerso;


	void LateUpdate () {
		perso.alpha = cam.alpha + addAlpha;
	}

	IEnumerator Frappe()
	{
		animPerso.SetBool("frappe", true);
		yield return new WaitForSeconds(0.5f);
		animPerso.SetBool("frappe",false);
	}

	void Unactive()
	{
		gameObject.SetActive(false);
	}
}
