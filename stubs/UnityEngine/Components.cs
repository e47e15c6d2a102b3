// Stand-in for the Unity engine: the engine's components other than Transform and Camera. They hold
// their settings; nothing is rendered, simulated or played.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;

        public virtual Bounds bounds
        {
            get { return new Bounds(transform.position, new Vector3(0, 0, 0)); }
        }

        // Distance along the ray to this collider, or -1 when the ray misses it.
        internal virtual float Intersect(Ray ray)
        {
            return -1f;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);
        public Vector3 center;

        public override Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return new Bounds(transform.TransformPoint(center), new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), Math.Abs(size.z * s.z)));
            }
        }

        // The slab test in the box's own space, so rotation and scale are honoured.
        internal override float Intersect(Ray ray)
        {
            Vector3 o = transform.InverseTransformPoint(ray.origin);
            Vector3 far = transform.InverseTransformPoint(ray.origin + ray.direction);
            Vector3 d = far - o;
            float[] ro = { o.x, o.y, o.z }, rd = { d.x, d.y, d.z };
            float[] lo = { center.x - size.x / 2, center.y - size.y / 2, center.z - size.z / 2 };
            float[] hi = { center.x + size.x / 2, center.y + size.y / 2, center.z + size.z / 2 };
            float tmin = 0f, tmax = float.MaxValue;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(rd[i]) < 1e-9f)
                {
                    if (ro[i] < lo[i] || ro[i] > hi[i]) return -1f;
                    continue;
                }
                float t1 = (lo[i] - ro[i]) / rd[i], t2 = (hi[i] - ro[i]) / rd[i];
                tmin = Math.Max(tmin, Math.Min(t1, t2));
                tmax = Math.Min(tmax, Math.Max(t1, t2));
                if (tmin > tmax) return -1f;
            }
            // t is in units of the world direction vector, which Ray keeps normalised.
            return tmin;
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material;
    }

    public class SkinnedMeshRenderer : Renderer
    {
        public Transform[] bones = new Transform[0];
    }

    public class Rigidbody : Component
    {
        public float angularDrag = 0.05f;
        public RigidbodyConstraints constraints;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void Clear() { }
    }

    // An animation clip of the placeholder models: it has a name and a length, no curves.
    public class AnimationClip : Object
    {
        public float length;
    }

    public class AnimationState
    {
        internal AnimationClip m_Clip;
        internal float m_Time;
        internal bool m_Playing;

        public string name;
        public WrapMode wrapMode;

        // Time played over the clip's length: 1 at the end of a round, past 1 when looping.
        public float normalizedTime
        {
            get
            {
                float length = m_Clip != null ? m_Clip.length : 0f;
                return length > 0f ? m_Time / length : 1f;
            }
        }
    }

    // Plays its states by name on the frame clock; a placeholder clip of length 0 ends at once unless
    // it loops.
    public class Animation : Behaviour, IEnumerable
    {
        List<AnimationState> m_States = new List<AnimationState>();
        List<string> m_Queue = new List<string>();

        public AnimationClip clip;
        public WrapMode wrapMode;

        public IEnumerator GetEnumerator()
        {
            return m_States.ToArray().GetEnumerator();
        }

        public AnimationState this[string name] { get { return Find(name); } }

        AnimationState Find(string name)
        {
            return m_States.Find(s => s.name == name);
        }

        public AnimationClip GetClip(string name)
        {
            AnimationState s = Find(name);
            return s == null ? null : s.m_Clip;
        }

        public void AddClip(AnimationClip clip, string newName)
        {
            AnimationState s = Find(newName);
            if (s == null)
            {
                s = new AnimationState { name = newName, wrapMode = wrapMode };
                m_States.Add(s);
            }
            s.m_Clip = clip;
        }

        // A clip cut from frames first..last of another at Unity's 30 frames a second.
        public void AddClip(AnimationClip clip, string newName, int firstFrame, int lastFrame)
        {
            AddClip(clip, newName, firstFrame, lastFrame, false);
        }

        public void AddClip(AnimationClip clip, string newName, int firstFrame, int lastFrame, bool addLoopFrame)
        {
            AnimationClip part = new AnimationClip { name = newName, length = Math.Max(0, lastFrame - firstFrame) / 30f };
            AddClip(part, newName);
        }

        public bool isPlaying
        {
            get { Advance(); return m_States.Exists(s => s.m_Playing); }
        }

        public bool IsPlaying(string name)
        {
            Advance();
            AnimationState s = Find(name);
            return s != null && s.m_Playing;
        }

        float m_LastTime;

        // Brings the states up to the frame clock, ending the ones that ran out and starting queued ones.
        void Advance()
        {
            float dt = Time.time - m_LastTime;
            m_LastTime = Time.time;
            foreach (AnimationState s in m_States)
            {
                if (!s.m_Playing) continue;
                s.m_Time += dt;
                float length = s.m_Clip != null ? s.m_Clip.length : 0f;
                if (s.wrapMode != WrapMode.Loop && s.m_Time >= length) s.m_Playing = false;
            }
            if (m_Queue.Count > 0 && !m_States.Exists(s => s.m_Playing))
            {
                string next = m_Queue[0];
                m_Queue.RemoveAt(0);
                Play(next);
            }
        }

        public bool Play()
        {
            return clip != null && Play(clip.name);
        }

        public bool Play(string animation)
        {
            return Play(animation, PlayMode.StopSameLayer);
        }

        public bool Play(string animation, PlayMode mode)
        {
            AnimationState s = Find(animation);
            if (s == null) return false;
            Advance();
            foreach (AnimationState other in m_States) other.m_Playing = false;
            s.m_Playing = true;
            s.m_Time = 0f;
            return true;
        }

        public void CrossFade(string animation, float fadeLength)
        {
            Play(animation);
        }

        public void PlayQueued(string animation)
        {
            m_Queue.Add(animation);
            Advance();
        }

        public void CrossFadeQueued(string animation)
        {
            PlayQueued(animation);
        }

        public void Rewind(string name)
        {
            AnimationState s = Find(name);
            if (s != null) s.m_Time = 0f;
        }

        public void Stop()
        {
            foreach (AnimationState s in m_States) s.m_Playing = false;
            m_Queue.Clear();
        }
    }
}
