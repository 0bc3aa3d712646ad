// Stand-in for the particle effect asset (PKFxFX, PKFxPackDependent), not the asset itself: an
// effect is plain state that says whether it runs, and the effect pack is ready at once.
using System.Collections;
using UnityEngine;

public class PKFxFX : MonoBehaviour
{
	public bool running;

	public void StartEffect()
	{
		running = true;
	}

	public void StopEffect()
	{
		running = false;
	}
}

public class PKFxPackDependent : MonoBehaviour
{
	/// <summary>
	/// Yields until the effect pack is ready: here it is at once.
	/// </summary>
	public IEnumerator WaitForPack(bool afterPackLoad)
	{
		yield break;
	}
}
