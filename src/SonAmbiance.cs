/*
 * Awake stores musiques statically, so the static StartMusic can activate every music object
 * without holding a reference.
 */
using UnityEngine;

public class SonAmbiance : MonoBehaviour {



	public GameObject[] musiques;

	public static GameObject[] musiquesStatic;

	void Awake () {
		musiquesStatic = musiques;
	}

	public static void StartMusic()
	{
		for(int i = 0; i < musiquesStatic.Length; i++)
		{
			musiquesStatic[i].SetActive(true);
		}
	}
}
