using System;
using System.Collections.Generic;

namespace UnityThreading
{
    /// <summary>
    /// Work handed over from other threads to run on the main thread, in the order given.
    /// </summary>
    public class Dispatcher
    {
        Queue<Action> m_Actions = new Queue<Action>();

        public void Dispatch(Action action)
        {
            lock (m_Actions)
            {
                m_Actions.Enqueue(action);
            }
        }

        /// <summary>
        /// On the main thread: runs what has been handed over so far.
        /// </summary>
        public void ProcessTasks()
        {
            while (true)
            {
                Action action;
                lock (m_Actions)
                {
                    if (m_Actions.Count == 0)
                    {
                        return;
                    }
                    action = m_Actions.Dequeue();
                }
                action();
            }
        }
    }
}
