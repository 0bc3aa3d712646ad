/*
 * Holds the steps of the cave sequence, run as parameterless private methods. They start the lamp
 * animation, spin the chair about its right axis, start the character animation, and hand
 * prochainLvl to the DontDest on flashBlanc.
 */
using UnityEngine;

public class gestionnaireCave : MonoBehaviour
{
	public Animator lampeAnime;

	public GameObject lampeSound;

	public Rigidbody chairRigid;

	public Animator animCharacter;

	public GameObject focusPerso;

	public DontDest dont;

	public string prochainLvl = "Labyrinthe";

	private void Start()
	{
		// Needs an object named flashBlanc in the scene; otherwise Find returns null and
		// GetComponent throws.
		GameObject flashBlanc = GameObject.Find("flashBlanc");
		dont = flashBlanc.GetComponent<DontDest>();
	}

	private void DeclancheLampe()
	{
		lampeAnime.SetBool("go", true);
		print("ouai");
	}

	private void DeclancheChair()
	{
		print("transform");
		chairRigid.AddTorque(chairRigid.gameObject.transform.right * 1000f);
	}

	private void AnimPerso()
	{
		animCharacter.SetBool("play", true);
	}

	private void FlashBlanc()
	{
		dont.ChangeLvl(prochainLvl);
	}
}
