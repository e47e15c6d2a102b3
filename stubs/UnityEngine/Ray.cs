// Stand-in for the Unity engine: Ray (an origin and a unit direction) and RaycastHit.
using System;

namespace UnityEngine
{
    public struct Ray
    {
        Vector3 m_Direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            m_Direction = direction.normalized;
        }

        public Vector3 origin { get; set; }

        public Vector3 direction
        {
            get { return m_Direction; }
            set { m_Direction = value.normalized; }
        }

        /// <summary>The point distance units along the ray.</summary>
        public Vector3 GetPoint(float distance)
        {
            return origin + m_Direction * distance;
        }
    }

    public struct RaycastHit
    {
        public Collider collider { get; set; }
        public Vector3 point { get; set; }
        public float distance { get; set; }
    }
}
