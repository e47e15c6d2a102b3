// Stand-in for the Unity engine: the life-cycle calls (Awake, OnEnable, OnDisable, ...) and messages,
// found by name on the scripts as Unity finds them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    static class Lifecycle
    {
        internal static void Added(Component c)
        {
            if (!c.InScene) return;
            PlayerLoop.Register(c);
            if (c.gameObject.activeInHierarchy) Wake(c);
        }

        static void Wake(Component c)
        {
            if (c.m_Destroyed) return;
            if (!c.m_Awoken)
            {
                c.m_Awoken = true;
                Messages.Call(c, "Awake");
            }
            if (c.IsEnabled && !c.m_Destroyed) Messages.Call(c, "OnEnable");
        }

        // Applies a change to the active flags or the parent of go, then runs Awake/OnEnable/OnDisable
        // on the objects of its tree whose activeInHierarchy changed.
        internal static void Change(GameObject go, Action change)
        {
            if (go.m_IsAsset)
            {
                change();
                return;
            }
            List<GameObject> tree = new List<GameObject>();
            Collect(go, tree);
            bool[] before = new bool[tree.Count];
            for (int i = 0; i < tree.Count; i++) before[i] = tree[i].activeInHierarchy;
            change();
            for (int i = 0; i < tree.Count; i++)
            {
                GameObject o = tree[i];
                if (o.m_Destroyed || o.activeInHierarchy == before[i]) continue;
                foreach (Component c in o.m_Components.ToArray())
                {
                    if (o.activeInHierarchy) Wake(c);
                    else if (c.m_Awoken && c.IsEnabled) Messages.Call(c, "OnDisable");
                }
            }
        }

        static void Collect(GameObject go, List<GameObject> list)
        {
            list.Add(go);
            foreach (Transform child in go.transform.Children()) Collect(child.gameObject, list);
        }
    }

    static class Messages
    {
        static Dictionary<string, MethodInfo[]> s_Cache = new Dictionary<string, MethodInfo[]>();

        // The methods named so on the type or its bases that take no or one argument.
        static MethodInfo[] Find(Type type, string name)
        {
            string key = type.FullName + "::" + name;
            MethodInfo[] found;
            if (s_Cache.TryGetValue(key, out found)) return found;
            List<MethodInfo> list = new List<MethodInfo>();
            for (Type t = type; t != null && t != typeof(Component); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethod) list.Add(m);
                }
                if (list.Count > 0) break;
            }
            found = list.ToArray();
            s_Cache[key] = found;
            return found;
        }

        internal static bool Call(Component c, string name)
        {
            foreach (MethodInfo m in Find(c.GetType(), name))
            {
                if (m.GetParameters().Length == 0)
                {
                    Invoke(c, m, new object[0]);
                    return true;
                }
            }
            return false;
        }

        // Delivers a message to every script on the object; false when none has the method.
        internal static bool Send(GameObject go, string name, object value)
        {
            if (go.m_Destroyed || !go.activeInHierarchy) return false;
            bool found = false;
            foreach (Component c in go.m_Components.ToArray())
            {
                if (!(c is MonoBehaviour) || c.m_Destroyed) continue;
                MethodInfo[] methods = Find(c.GetType(), name);
                MethodInfo best = null;
                foreach (MethodInfo m in methods)
                {
                    ParameterInfo[] ps = m.GetParameters();
                    if (ps.Length == 1 && (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value)))
                        best = m;
                    else if (ps.Length == 0 && best == null)
                        best = m;
                }
                if (best == null) continue;
                found = true;
                Invoke(c, best, best.GetParameters().Length == 1 ? new object[] { value } : new object[0]);
            }
            return found;
        }

        static void Invoke(Component c, MethodInfo m, object[] args)
        {
            try
            {
                object result = m.Invoke(c, args);
                // Any called method that returns an IEnumerator is started as a coroutine here,
                // Awake and OnEnable included. Unity does not run those two as coroutines and logs
                // an error instead.
                if (result is IEnumerator && c is MonoBehaviour) ((MonoBehaviour)c).StartCoroutine((IEnumerator)result);
            }
            catch (TargetInvocationException e)
            {
                // As in Unity, an exception in a script is logged and the frame goes on.
                PlayerLoop.ReportException(e.InnerException);
            }
        }
    }

    static class TypeFinder
    {
        static Dictionary<string, Type> s_Cache = new Dictionary<string, Type>();

        // A script or engine component class by its name.
        internal static Type Find(string name)
        {
            Type found;
            if (s_Cache.TryGetValue(name, out found)) return found;
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type t = a.GetType(name, false) ?? a.GetType("UnityEngine." + name, false);
                if (t != null && typeof(Component).IsAssignableFrom(t))
                {
                    found = t;
                    break;
                }
            }
            if (found != null) s_Cache[name] = found;
            return found;
        }
    }
}
