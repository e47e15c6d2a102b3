// Part of the stand-ins for the channel SDKs: the delivery of their answers, as Unity delivers a native
// plug-in's UnitySendMessage: at the next frame, looked up by object name, then sent to the method of
// that name. It runs on a hidden object that stays across level loads.
using System.Collections.Generic;
using UnityEngine;

class SdkAnswers : MonoBehaviour
{
    struct Answer
    {
        public string m_Obj;
        public string m_Method;
        public string m_Text;
    }

    static List<Answer> s_Queue = new List<Answer>();

    static SdkAnswers s_Pump;

    internal static void Queue(string objName, string method, string text)
    {
        s_Queue.Add(new Answer { m_Obj = objName, m_Method = method, m_Text = text });
        if (s_Pump == null)
        {
            GameObject go = new GameObject("SdkStandIn");
            Object.DontDestroyOnLoad(go);
            s_Pump = go.AddComponent<SdkAnswers>();
        }
    }

    void Update()
    {
        // Answers queued while these are delivered (a handler calling the SDK again) go next frame.
        Answer[] due = s_Queue.ToArray();
        s_Queue.Clear();
        foreach (Answer a in due)
        {
            GameObject target = GameObject.Find(a.m_Obj);
            if (target == null)
            {
                Debug.LogWarning("SDK stand-in: SendMessage " + a.m_Method + ": object " + a.m_Obj + " not found");
                continue;
            }
            Debug.Log("SDK stand-in: " + a.m_Obj + "." + a.m_Method);
            target.SendMessage(a.m_Method, a.m_Text);
        }
    }
}
