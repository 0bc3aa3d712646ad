/*
 * Hides its own game object when DestroyObj is called, deactivating instead of destroying.
 */
using UnityEngine;

public class ActiveFalse : MonoBehaviour
{
	public void DestroyObj()
	{
		gameObject.SetActive(false);
	}
}
