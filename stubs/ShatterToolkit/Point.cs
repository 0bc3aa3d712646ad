// Stand-in for the shatter asset's ShatterToolkit.Point, not the asset itself: the one member that
// Edge reads.
using UnityEngine;

namespace ShatterToolkit
{
	public class Point
	{
		public Vector3 position;
	}
}
