/*
 * Records whether any camera currently renders this object and prints each change.
 */
using UnityEngine;

public class lampe : MonoBehaviour {

	public bool visible;

	void OnBecameVisible()
	{
		visible = true;
		print("visible");
	}

	void OnBecameInvisible()
	{
		visible = false;
		print("unvisible");
	}
}
