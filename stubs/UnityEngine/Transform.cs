// Stand-in for the Unity engine: Transform, the position, rotation, scale and place in the tree.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        Transform m_Parent;
        List<Transform> m_Children = new List<Transform>();
        Vector3 m_LocalPosition = new Vector3(0, 0, 0);
        Quaternion m_LocalRotation = new Quaternion(0, 0, 0, 1);
        Vector3 m_LocalScale = new Vector3(1, 1, 1);

        internal Transform[] Children()
        {
            return m_Children.ToArray();
        }

        public IEnumerator GetEnumerator()
        {
            return Children().GetEnumerator();
        }

        public Transform parent
        {
            get { return m_Parent; }
            set
            {
                if (m_Parent == value) return;
                for (Transform t = value; t != null; t = t.m_Parent)
                {
                    if (t == this)
                    {
                        // As Unity: a transform cannot go under itself or its own children.
                        Debug.LogError("Cannot make " + name + " a child of itself");
                        return;
                    }
                }
                Lifecycle.Change(gameObject, delegate { SetParent(value); });
            }
        }

        void SetParent(Transform value)
        {
            Vector3 pos = position;
            Quaternion rot = rotation;
            Vector3 scale = lossyScale;
            Detach();
            if (value != null)
            {
                m_Parent = value;
                value.m_Children.Add(this);
                PlayerLoop.RemoveRoot(gameObject);
            }
            else if (!gameObject.m_IsAsset)
            {
                PlayerLoop.AddRoot(gameObject);
            }
            // Unity keeps the world position, rotation and scale when the parent changes.
            position = pos;
            rotation = rot;
            Vector3 ps = m_Parent != null ? m_Parent.lossyScale : new Vector3(1, 1, 1);
            m_LocalScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
        }

        // Places this under a new parent keeping the local values (for copies being built).
        internal void SetParentLocal(Transform value)
        {
            Detach();
            m_Parent = value;
            value.m_Children.Add(this);
        }

        static float Div(float a, float b)
        {
            return b == 0 ? a : a / b;
        }

        internal void Detach()
        {
            if (m_Parent != null) m_Parent.m_Children.Remove(this);
            m_Parent = null;
        }

        public Transform root
        {
            get { return m_Parent == null ? this : m_Parent.root; }
        }

        public int childCount { get { return m_Children.Count; } }

        public int GetChildCount()
        {
            return m_Children.Count;
        }

        public Transform GetChild(int index)
        {
            return m_Children[index];
        }

        // A path "a/b/c" of child names below this transform; where several children share a
        // name, the first one under which the rest of the path is found.
        public Transform Find(string name)
        {
            return Find(name.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries), 0);
        }

        Transform Find(string[] parts, int index)
        {
            if (index == parts.Length) return this;
            foreach (Transform c in m_Children)
            {
                if (c.name != parts[index]) continue;
                Transform found = c.Find(parts, index + 1);
                if (found != null) return found;
            }
            return null;
        }

        public Transform FindChild(string name)
        {
            return Find(name);
        }

        public Vector3 localPosition
        {
            get { return m_LocalPosition; }
            set { m_LocalPosition = value; }
        }

        public Quaternion localRotation
        {
            get { return m_LocalRotation; }
            set { m_LocalRotation = value; }
        }

        public Vector3 localScale
        {
            get { return m_LocalScale; }
            set { m_LocalScale = value; }
        }

        public Vector3 localEulerAngles
        {
            get { return m_LocalRotation.eulerAngles; }
            set { m_LocalRotation = Quaternion.Euler(value); }
        }

        public Vector3 lossyScale
        {
            get
            {
                if (m_Parent == null) return m_LocalScale;
                Vector3 p = m_Parent.lossyScale;
                return new Vector3(p.x * m_LocalScale.x, p.y * m_LocalScale.y, p.z * m_LocalScale.z);
            }
        }

        public Vector3 position
        {
            get { return m_Parent == null ? m_LocalPosition : m_Parent.TransformPoint(m_LocalPosition); }
            set { m_LocalPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return m_Parent == null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation; }
            set { m_LocalRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public Vector3 right { get { return TransformDirection(new Vector3(1, 0, 0)); } }
        public Vector3 up { get { return TransformDirection(new Vector3(0, 1, 0)); } }
        public Vector3 forward { get { return TransformDirection(new Vector3(0, 0, 1)); } }

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 s = new Vector3(p.x * m_LocalScale.x, p.y * m_LocalScale.y, p.z * m_LocalScale.z);
            Vector3 local = (m_LocalRotation * s) + m_LocalPosition;
            return m_Parent == null ? local : m_Parent.TransformPoint(local);
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 local = m_Parent == null ? p : m_Parent.InverseTransformPoint(p);
            Vector3 r = Quaternion.Inverse(m_LocalRotation) * (local - m_LocalPosition);
            return new Vector3(Div(r.x, m_LocalScale.x), Div(r.y, m_LocalScale.y), Div(r.z, m_LocalScale.z));
        }

        public Vector3 TransformDirection(Vector3 d)
        {
            return (rotation * d);
        }

        public Vector3 InverseTransformDirection(Vector3 d)
        {
            return (Quaternion.Inverse(rotation) * d);
        }

        // Moves along the object's own axes, as Unity's default Space.Self does.
        public void Translate(Vector3 translation)
        {
            position = position + TransformDirection(translation);
        }

        public void Translate(float x, float y, float z)
        {
            Translate(new Vector3(x, y, z));
        }

        // Turns the forward axis to the point, with no roll (the up the scripts give is the world's).
        public void LookAt(Vector3 worldPosition, Vector3 worldUp)
        {
            Vector3 d = worldPosition - position;
            float length = (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
            if (length < 1e-6f) return;
            float yaw = (float)(Math.Atan2(d.x, d.z) * 180.0 / Math.PI);
            float pitch = (float)(-Math.Asin(d.y / length) * 180.0 / Math.PI);
            eulerAngles = new Vector3(pitch, yaw, 0);
        }
    }
}
