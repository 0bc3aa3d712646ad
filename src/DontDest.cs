/*
 * ChangeLvl starts a level change: it sets the animator's flash bool, stores the scene name and
 * spawns sonFlash at the origin. FlashBlanc later loads that stored scene. Because anim is static,
 * every instance shares it, and the most recent Awake wins.
 */
using UnityEngine;

public class DontDest : MonoBehaviour
{
	private static Animator anim;

	private string nomScene;

	public GameObject sonFlash;

	public Material skybox;

	private void Awake()
	{
		anim = GetComponent<Animator>();
	}

	private void ResetFlash()
	{
	}

	private void OnTriggerEnter(Collider obj)
	{
	}

	public void ChangeLvl(string nomlvl)
	{
		print("change");
		anim.SetBool("flash", true);
		nomScene = nomlvl;
		Instantiate(sonFlash, Vector3.zero, Quaternion.identity);
	}

	private void FlashBlanc()
	{
		Application.LoadLevel(nomScene);
	}
}
