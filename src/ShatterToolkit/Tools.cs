using UnityEngine;

namespace ShatterToolkit
{
	/// <summary>
	/// Various helper functions used throughout the Shatter system.
	/// </summary>
	static public class Tools
	{
        static public bool IsPointInsideTriangle(ref Vector3 point, ref Vector3 triangle0, ref Vector3 triangle1, ref Vector3 triangle2)
		{
			// Check for an invalid (i.e. empty) triangle. 
			// If we don't, it will return true every time against 
			// invalid triangles.
            if (Vector3.Cross(triangle1 - triangle0, triangle2 - triangle0) == Vector3.zero)
            {
                return false;
            }

            Vector3 vector0 = triangle0 - point;
            Vector3 vector1 = triangle1 - point;
            Vector3 vector2 = triangle2 - point;

            Vector3 compare0 = Vector3.Cross(vector0, vector1);
			// The point is inside when each edge seen from it winds the same way as the triangle
			// normal; a negative dot means it lies outside that edge.
			if (Vector3.Dot(compare0, Vector3.Cross(triangle1 - triangle0, triangle2 - triangle0)) < 0)
			{
				return false;
			}

            compare0 = Vector3.Cross(vector1, vector2);
			if (Vector3.Dot (compare0, Vector3.Cross(triangle1 - triangle0, triangle2 - triangle0)) < 0)
			{
				return false;
			}

            compare0 = Vector3.Cross(vector2, vector0);
			if (Vector3.Dot (compare0, Vector3.Cross(triangle1 - triangle0, triangle2 - triangle0)) < 0)
			{
				return false;
			}

            return true;
		}

        /// <summary>
        /// Same test using a supplied normal instead of recomputing the cross product; the normal
        /// must face the same side as the triangle's winding.
        /// </summary>
        static public bool IsPointInsideTriangle(ref Vector3 point, ref Vector3 triangle0, ref Vector3 triangle1, ref Vector3 triangle2, ref Vector3 triangleNormal)
        {
            // Check for an invalid (i.e. empty) triangle. 
            // If we don't, it will return true every time against 
            // invalid triangles.
            if (Vector3.Cross(triangle1 - triangle0, triangle2 - triangle0) == Vector3.zero)
            {
                return false;
            }

            Vector3 vector0 = triangle0 - point;
            Vector3 vector1 = triangle1 - point;
            Vector3 vector2 = triangle2 - point;

            Vector3 crossProduct = Vector3.Cross(vector0, vector1);
            if (Vector3.Dot(crossProduct, triangleNormal) < 0)
            {
                return false;
            }

            crossProduct = Vector3.Cross(vector1, vector2);
            if (Vector3.Dot(crossProduct, triangleNormal) < 0)
            {
                return false;
            }

            crossProduct = Vector3.Cross(vector2, vector0);
            if (Vector3.Dot(crossProduct, triangleNormal) < 0)
            {
                return false;
            }

            return true;
        }
    }

    public class Edge
    {
        public int index;
        public Point point0;
        public Point point1;
        public Vector3 line;

        public Edge(Point point0, Point point1)
        {
            this.point0 = point0;
            this.point1 = point1;
            // Edge vector runs from point0 to point1, so swapping the points reverses it.
            line = point1.position - point0.position;
        }
    }
}
