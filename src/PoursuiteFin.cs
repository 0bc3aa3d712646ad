/*
 * Keeps the character at the camera's path alpha plus addAlpha until FinAttaque sets fin, after
 * which it stops tracking. The other methods step the animator through play1 to play3, pop the
 * bubble, load Final and fade the light shafts.
 */
using UnityEngine;
using System.Collections;

public class PoursuiteFin : MonoBehaviour {

	public float addAlpha;
	public MegaPathFollow perso;
	public MegaPathFollow cam;
	float dist;
	public Animator animPerso;

	public Bulle bulleScript;
	public LightShafts light;

	public lightSpots lightspot;

	public DontDest dont;

	bool fin;

	void Start () {
		GameObject flashBlanc = GameObject.Find("flashBlanc");
		dont = flashBlanc.GetComponent<DontDest>();
	}

	void Update () {
		if(!fin)
		{
		dist = cam.alpha + addAlpha;
		perso.alpha = dist;
		}
	
	}

	void DebutFin()
	{
		animPerso.SetBool("play1",true);
	}

	void Attaque()
	{
		animPerso.SetBool("play2",true);
	}

	void FinAttaque()
	{
		fin = true;
		animPerso.SetBool("play3",true);
	}

	void FlashBlanc()
	{
	dont.ChangeLvl("Final");
	}

	IEnumerator Eclater()
	{
		yield return new WaitForSeconds(0.5f);
		bulleScript.Switch();
	}

	IEnumerator FinLight()
	{
		yield return new WaitForSeconds(1f);
		lightspot.enabled = false;
		while(light.m_Brightness > 0)
		{
			// A fixed step each frame, so a brightness of 1 takes 1000 frames to clear.
			light.m_Brightness -= 0.001f;
			yield return null;
		}
	}
}
