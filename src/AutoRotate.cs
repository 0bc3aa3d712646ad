/*
 * Spins the object about the world Y axis at m_Speed degrees per second.
 */
using UnityEngine;

public class AutoRotate : MonoBehaviour
{
	public float m_Speed = 25f;

	private void Update()
	{
		transform.eulerAngles += new Vector3(0f, Time.deltaTime * m_Speed, 0f);
	}
}
