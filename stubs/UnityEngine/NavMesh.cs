// Stand-in for the Unity engine: NavMesh, NavMeshHit and NavMeshPath (path finding).
using System;

namespace UnityEngine
{
    // The level is a flat ground at height 0 with no obstacles, so every path is a straight line.
    public static class NavMesh
    {
        /// <summary>Fills path with the straight path from sourcePosition to targetPosition.</summary>
        public static bool CalculatePath(Vector3 sourcePosition, Vector3 targetPosition, int passableMask, NavMeshPath path)
        {
            path.corners = new Vector3[] { sourcePosition, targetPosition };
            return true;
        }

        /// <summary>
        /// Finds the point of the ground (y = 0) nearest to sourcePosition, if it lies within maxDistance.
        /// </summary>
        public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int allowedMask)
        {
            hit = new NavMeshHit();
            if (Math.Abs(sourcePosition.y) > maxDistance)
            {
                hit.position = new Vector3(Mathf.Infinity, Mathf.Infinity, Mathf.Infinity);
                return false;
            }
            hit.position = new Vector3(sourcePosition.x, 0f, sourcePosition.z);
            return true;
        }
    }

    public struct NavMeshHit
    {
        public Vector3 position { get; set; }
    }

    public class NavMeshPath
    {
        Vector3[] m_Corners = new Vector3[0];

        /// <summary>The path's points, start to end; empty until a path is calculated.</summary>
        public Vector3[] corners
        {
            get { return (Vector3[])m_Corners.Clone(); }
            internal set { m_Corners = value; }
        }
    }
}
