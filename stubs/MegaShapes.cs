// Stand-in for the MegaShapes spline asset, not the asset itself: MegaShapeLine is reduced to its
// path's points in world space, which the host sets, and MegaPathFollow moves its object along them.
using UnityEngine;

public class MegaShapeLine : MonoBehaviour
{
	public Vector3[] points = new Vector3[0];
}

public class MegaPathFollow : MonoBehaviour
{
	public MegaShapeLine target;

	/// <summary>
	/// 0 to 100: percent of the target's length.
	/// </summary>
	public float alpha;

	/// <summary>
	/// Alpha per second.
	/// </summary>
	public float speed;

	public float tangentDist = 1f;

	void Update()
	{
		if (target != null)
		{
			alpha += speed * Time.deltaTime;
			SetPos(alpha);
		}
	}

	/// <summary>
	/// Puts the object at that share of the path's length, facing along the path; past either end
	/// it stays at the end.
	/// </summary>
	public void SetPos(float alpha)
	{
		Vector3[] p = target.points;
		float length = 0f;
		for (int i = 1; i < p.Length; i++)
		{
			length += Vector3.Distance(p[i - 1], p[i]);
		}
		float left = Mathf.Clamp01(alpha / 100f) * length;
		for (int i = 1; i < p.Length; i++)
		{
			float segment = Vector3.Distance(p[i - 1], p[i]);
			if (left <= segment || i == p.Length - 1)
			{
				transform.position = Vector3.Lerp(p[i - 1], p[i], segment > 0f ? left / segment : 0f);
				transform.rotation = Quaternion.LookRotation(p[i] - p[i - 1]);
				return;
			}
			left -= segment;
		}
	}
}
