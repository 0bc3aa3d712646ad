/*
 * Only in the level at build index 0, it freezes the cave and character animators, shows text and
 * sets the cave's next level to Cave. Pressing Return resumes both animators and hides text.
 */
using System.Collections;
using UnityEngine;

public class StartButtonCave : MonoBehaviour
{
	public gestionnaireCave caveScript;

	public Animator caveAnim;

	public Animator persoAnim;

	public bool pause;

	public GameObject text;

	private void Awake()
	{
		if (Application.loadedLevel == 0)
		{
			pause = true;
			StartCoroutine(WaitButton());
			caveScript.prochainLvl = "Cave";
			caveAnim.speed = 0f;
			persoAnim.speed = 0f;
			text.SetActive(true);
		}
	}

	private IEnumerator WaitButton()
	{
		while (pause)
		{
			if (Input.GetKeyDown(KeyCode.Return))
			{
				pause = false;
			}
			// Yields once per frame, so GetKeyDown is checked on every frame.
			yield return null;
		}
		caveAnim.speed = 1f;
		persoAnim.speed = 1f;
		text.SetActive(false);
	}
}
