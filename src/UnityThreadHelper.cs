using System;
using UnityEngine;

/// <summary>
/// Runs work on other threads (CreateThread) and hands work back to the main thread (Dispatcher),
/// which a hidden object of its own runs every frame.
/// </summary>
public class UnityThreadHelper : MonoBehaviour
{
    static UnityThreadHelper ms_Instance;
    static UnityThreading.Dispatcher ms_Dispatcher = new UnityThreading.Dispatcher();

    public static UnityThreading.Dispatcher Dispatcher
    {
        get { return ms_Dispatcher; }
    }

    /// <summary>
    /// On the main thread: makes sure the dispatcher runs, then starts the action on a thread.
    /// </summary>
    public static UnityThreading.ActionThread CreateThread(Action action)
    {
        if (ms_Instance == null)
        {
            GameObject go = new GameObject("[UnityThreadHelper]");
            DontDestroyOnLoad(go);
            ms_Instance = go.AddComponent<UnityThreadHelper>();
        }
        return new UnityThreading.ActionThread(action);
    }

    void Update()
    {
        ms_Dispatcher.ProcessTasks();
    }
}
