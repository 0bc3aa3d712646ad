using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Trigger the FX when the scene starts or after a few seconds.
/// <summary>
public class TriggerEffect : PKFxPackDependent
{

	public float m_LoopDelay = 1.25f;
	IEnumerator Start () {
		// The restart loop begins only once the pack is ready.
		yield return WaitForPack(true);
		StartCoroutine(WaitAndRestartEffect(m_LoopDelay));
	}

    /// <summary>
    /// Restart the effect after waitTime.
    /// <summary>
    /// <param name="waitTime">Delay in seconds before retriggering the effect</param>
	IEnumerator WaitAndRestartEffect(float waitTime) {
		PKFxFX effect = GetComponent<PKFxFX>();
		// Restarts every waitTime seconds for as long as the coroutine lives, ending with the
		// object.
		while (true) {
			yield return new WaitForSeconds(waitTime);
			effect.StopEffect();
			effect.StartEffect();
		}
	}
}
