/*
 * When an object named flashBlanc enters this trigger, it asks flash to load nomScene.
 */
using UnityEngine;

public class ChangeLvl : MonoBehaviour
{
	public string nomScene;

	public DontDest flash;

	private void OnTriggerEnter(Collider obj)
	{
		if (obj.name == "flashBlanc")
		{
			flash.ChangeLvl(nomScene);
		}
	}
}
