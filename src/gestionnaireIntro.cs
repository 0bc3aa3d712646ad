/*
 * Space hides the text and starts the camera animation and the ambient music; U reloads the
 * current scene.
 */
using UnityEngine;

public class gestionnaireIntro : MonoBehaviour {

	public Animator animCam;
	public GameObject texte;

	void Start () {
	
	}

	void Update () {
		if(Input.GetKeyDown(KeyCode.Space))
		{
			AnimerCam();
		}

		if(Input.GetKeyDown(KeyCode.U))
		{
			Application.LoadLevel(Application.loadedLevel);
		}
	}

	void AnimerCam()
	{
		texte.SetActive(false);
		animCam.SetBool("play", true);
		SonAmbiance.StartMusic();
	}
}
