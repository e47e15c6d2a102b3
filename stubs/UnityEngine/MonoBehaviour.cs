// Stand-in for the Unity engine: MonoBehaviour, coroutines and the yield instructions.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool m_Started;
        internal List<Coroutine> m_Coroutines = new List<Coroutine>();

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine c = new Coroutine(this, routine);
            m_Coroutines.Add(c);
            c.Step();
            return c;
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in m_Coroutines) c.m_Done = true;
            m_Coroutines.Clear();
        }

        // Runs the coroutines that are due, once a frame after Update, as Unity does.
        internal void RunCoroutines()
        {
            foreach (Coroutine c in m_Coroutines.ToArray())
            {
                if (!c.m_Done) c.Step();
            }
            m_Coroutines.RemoveAll(c => c.m_Done);
        }
    }

    public class YieldInstruction
    {
    }

    public class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;

        public WaitForSeconds(float seconds)
        {
            m_Seconds = seconds;
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        MonoBehaviour m_Owner;
        Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        object m_Wait;
        float m_WaitUntil;
        int m_Frame = -1;
        internal bool m_Done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            m_Owner = owner;
            m_Stack.Push(routine);
        }

        bool Waiting()
        {
            if (m_Wait is WaitForSeconds) return Time.time < m_WaitUntil;
            if (m_Wait is Coroutine) return !((Coroutine)m_Wait).m_Done;
            if (m_Wait is WWW) return !((WWW)m_Wait).isDone;
            if (m_Wait is AsyncOperation) return !((AsyncOperation)m_Wait).isDone;
            // null or any other value waits for the next frame
            return m_Frame == PlayerLoop.FrameCount;
        }

        internal void Step()
        {
            if (m_Wait != null || m_Frame >= 0)
            {
                if (Waiting()) return;
            }
            m_Wait = null;
            while (m_Stack.Count > 0)
            {
                if (m_Owner == null || !m_Owner.gameObject.activeInHierarchy)
                {
                    m_Done = true;
                    return;
                }
                IEnumerator top = m_Stack.Peek();
                if (!top.MoveNext())
                {
                    m_Stack.Pop();
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator)
                {
                    m_Stack.Push((IEnumerator)y);
                    continue;
                }
                m_Wait = y;
                m_Frame = PlayerLoop.FrameCount;
                if (y is WaitForSeconds) m_WaitUntil = Time.time + ((WaitForSeconds)y).m_Seconds;
                return;
            }
            m_Done = true;
        }
    }
}
