/*
 * When a collider named Cam enters this trigger, sets activation on each lumiere light, shows
 * papa1, then starts Demarrage on gestion.
 */
using System.Collections;
using UnityEngine;

public class Cave : MonoBehaviour
{
	public lumiereTremblement[] lumiere;

	public Gestionnaire gestion;

	public GameObject papa1;

	private void OnTriggerEnter(Collider obj)
	{
		// Only a collider named exactly Cam starts the coroutine.
		if (obj.name == "Cam")
		{
			print("test1");
			StartCoroutine("DebutSceneCave");
		}
	}

	public IEnumerator DebutSceneCave()
	{
		for (int i = 0; i < lumiere.Length; i++)
		{
			lumiere[i].activation = true;
		}
		papa1.SetActive(true);
		gestion.StartCoroutine("Demarrage");
		// Everything above runs within the coroutine's first step.
		yield return null;
	}
}
