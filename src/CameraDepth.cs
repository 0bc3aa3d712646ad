using UnityEngine;

public class CameraDepth : MonoBehaviour
{
	private void Start()
	{
		Camera component = GetComponent<Camera>();
		if (component == null)
		{
			return;
		}
		// Makes the camera render a depth texture for shaders that sample it.
		component.depthTextureMode = DepthTextureMode.Depth;
	}

	private void Update()
	{
	}
}
