/*
 * Makes the attached camera render a depth texture, and does nothing when no Camera is present.
 */
using UnityEngine;

public class CameraDepth : MonoBehaviour
{
	private void Start()
	{
		Camera cam = GetComponent<Camera>();
		if (cam == null)
		{
			return;
		}
		cam.depthTextureMode = DepthTextureMode.Depth;
	}

	private void Update()
	{
	}
}
