using System;
using System.Threading;
using UnityEngine;

namespace UnityThreading
{
    /// <summary>
    /// A background thread running one action; an exception ends it and is logged.
    /// </summary>
    public class ActionThread
    {
        Thread m_Thread;

        public ActionThread(Action action)
        {
            m_Thread = new Thread(() =>
            {
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    Debug.LogError(e.ToString());
                }
            });
            m_Thread.IsBackground = true;
            m_Thread.Start();
        }
    }
}
