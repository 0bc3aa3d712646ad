// Stand-in for two image effect assets, not the assets themselves: AmplifyMotionEffect (motion
// blur) and LightShafts (light shafts) as plain state; nothing is rendered.
using UnityEngine;

public class AmplifyMotionEffect : MonoBehaviour
{
	public float MotionScale = 1f;
}

public class LightShafts : MonoBehaviour
{
	public float m_Brightness = 1f;
	public int m_InterpolationStep;
	public int m_ShadowmapRes;
	public int m_EpipolarSamples;
	public int m_EpipolarLines;

	/// <summary>
	/// There is no shadow map to render here.
	/// </summary>
	public void UpdateShadowmap()
	{
	}
}
