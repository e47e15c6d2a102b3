// Stand-in for the Unity engine: Quaternion, a rotation.
using System;

namespace UnityEngine
{
    // Unity's conventions: degrees, left-handed axes, Euler angles applied Z first, then X, then Y.
    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity
        {
            get { return new Quaternion(0f, 0f, 0f, 1f); }
        }

        /// <summary>The rotation by euler.z degrees about z, then euler.x about x, then euler.y about y.</summary>
        public static Quaternion Euler(Vector3 euler)
        {
            Quaternion qx = AxisRotation(euler.x, 1f, 0f, 0f);
            Quaternion qy = AxisRotation(euler.y, 0f, 1f, 0f);
            Quaternion qz = AxisRotation(euler.z, 0f, 0f, 1f);
            return qy * qx * qz;
        }

        /// <summary>The inverse rotation (the conjugate, divided by the squared length).</summary>
        public static Quaternion Inverse(Quaternion q)
        {
            float lengthSq = q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w;
            if (lengthSq == 0f)
            {
                return identity;
            }
            return new Quaternion(-q.x / lengthSq, -q.y / lengthSq, -q.z / lengthSq, q.w / lengthSq);
        }

        /// <summary>The Euler angles (each 0 to 360) that Euler turns back into this rotation.</summary>
        public Vector3 eulerAngles
        {
            get
            {
                // Entries of the rotation matrix R = Ry * Rx * Rz that the angles are read from.
                double m02 = 2.0 * (x * z + w * y);
                double m12 = 2.0 * (y * z - w * x);
                double m22 = 1.0 - 2.0 * (x * x + y * y);
                double m10 = 2.0 * (x * y + w * z);
                double m11 = 1.0 - 2.0 * (x * x + z * z);
                double m00 = 1.0 - 2.0 * (y * y + z * z);
                double m20 = 2.0 * (x * z - w * y);

                double cosX = Math.Sqrt(m02 * m02 + m22 * m22);
                double angleX = Math.Atan2(-m12, cosX);
                double angleY;
                double angleZ;
                if (cosX > 1E-06)
                {
                    angleY = Math.Atan2(m02, m22);
                    angleZ = Math.Atan2(m10, m11);
                }
                else
                {
                    // Looking straight up or down: only Y + Z (or Y - Z) is defined, so Z is 0.
                    angleY = Math.Atan2(-m20, m00);
                    angleZ = 0.0;
                }
                return new Vector3(Degrees0To360(angleX), Degrees0To360(angleY), Degrees0To360(angleZ));
            }
        }

        /// <summary>Sets this to the shortest rotation that turns direction fromDirection into toDirection.</summary>
        public void SetFromToRotation(Vector3 fromDirection, Vector3 toDirection)
        {
            Vector3 from = fromDirection.normalized;
            Vector3 to = toDirection.normalized;
            float dot = Vector3.Dot(from, to);
            Quaternion q;
            if (dot >= 1f - 1E-06f)
            {
                q = identity;
            }
            else if (dot <= -1f + 1E-06f)
            {
                // Opposite directions: half a turn about any axis at right angles to from.
                Vector3 axis = Vector3.Cross(Vector3.right, from);
                if (axis.sqrMagnitude < 1E-06f)
                {
                    axis = Vector3.Cross(Vector3.up, from);
                }
                axis.Normalize();
                q = new Quaternion(axis.x, axis.y, axis.z, 0f);
            }
            else
            {
                Vector3 axis = Vector3.Cross(from, to);
                q = new Quaternion(axis.x, axis.y, axis.z, 1f + dot);
                float length = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
                q = new Quaternion(q.x / length, q.y / length, q.z / length, q.w / length);
            }
            x = q.x;
            y = q.y;
            z = q.z;
            w = q.w;
        }

        /// <summary>The rotation rhs followed by the rotation lhs.</summary>
        public static Quaternion operator *(Quaternion lhs, Quaternion rhs)
        {
            return new Quaternion(
                lhs.w * rhs.x + lhs.x * rhs.w + lhs.y * rhs.z - lhs.z * rhs.y,
                lhs.w * rhs.y + lhs.y * rhs.w + lhs.z * rhs.x - lhs.x * rhs.z,
                lhs.w * rhs.z + lhs.z * rhs.w + lhs.x * rhs.y - lhs.y * rhs.x,
                lhs.w * rhs.w - lhs.x * rhs.x - lhs.y * rhs.y - lhs.z * rhs.z);
        }

        /// <summary>The point rotated by the rotation.</summary>
        public static Vector3 operator *(Quaternion rotation, Vector3 point)
        {
            float x2 = rotation.x * 2f;
            float y2 = rotation.y * 2f;
            float z2 = rotation.z * 2f;
            float xx = rotation.x * x2;
            float yy = rotation.y * y2;
            float zz = rotation.z * z2;
            float xy = rotation.x * y2;
            float xz = rotation.x * z2;
            float yz = rotation.y * z2;
            float wx = rotation.w * x2;
            float wy = rotation.w * y2;
            float wz = rotation.w * z2;
            return new Vector3(
                (1f - (yy + zz)) * point.x + (xy - wz) * point.y + (xz + wy) * point.z,
                (xy + wz) * point.x + (1f - (xx + zz)) * point.y + (yz - wx) * point.z,
                (xz - wy) * point.x + (yz + wx) * point.y + (1f - (xx + yy)) * point.z);
        }

        static Quaternion AxisRotation(float degrees, float axisX, float axisY, float axisZ)
        {
            float half = degrees * Mathf.Deg2Rad * 0.5f;
            float sin = (float)Math.Sin(half);
            return new Quaternion(axisX * sin, axisY * sin, axisZ * sin, (float)Math.Cos(half));
        }

        static float Degrees0To360(double radians)
        {
            float degrees = (float)(radians * (180.0 / Math.PI));
            if (degrees <= 0f)
            {
                degrees += 360f;
            }
            if (degrees >= 360f)
            {
                degrees -= 360f;
            }
            return degrees;
        }
    }
}
