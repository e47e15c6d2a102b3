// Stand-in for the Unity engine: Instantiate. A GameObject is copied with its whole tree; the copy's
// fields that point into the copied tree are remapped to the copies, as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    static class Cloner
    {
        internal static Object Clone(Object original)
        {
            if (original is GameObject) return CloneTree((GameObject)original, null);
            if (original is Component)
            {
                Component c = (Component)original;
                Dictionary<Object, Object> map = new Dictionary<Object, Object>();
                CloneTree(c.gameObject, map);
                return map[c];
            }
            return original.ShallowCopy();
        }

        static GameObject CloneTree(GameObject original, Dictionary<Object, Object> map)
        {
            if (map == null) map = new Dictionary<Object, Object>();
            GameObject copy = CopyObjects(original, map);
            copy.name = original.name + "(Clone)";
            // At the root, at the original's place in the world.
            copy.transform.localPosition = original.transform.position;
            copy.transform.localRotation = original.transform.rotation;
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
            }
            // Now it is a scene object: register it and run Awake/OnEnable where active.
            List<GameObject> tree = new List<GameObject>();
            foreach (Object o in map.Values)
            {
                if (o is GameObject)
                {
                    ((GameObject)o).m_IsAsset = false;
                    tree.Add((GameObject)o);
                }
            }
            PlayerLoop.AddRoot(copy);
            foreach (GameObject go in tree)
            {
                foreach (Component c in go.m_Components.ToArray()) Lifecycle.Added(c);
            }
            return copy;
        }

        // Copies the tree's objects and components, not yet their fields.
        static GameObject CopyObjects(GameObject original, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(original.name, true);
            copy.m_ActiveSelf = original.m_ActiveSelf;
            copy.layer = original.layer;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            copy.transform.localScale = original.transform.localScale;
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (Component c in original.m_Components)
            {
                if (c is Transform) continue;
                Component cc = (Component)Activator.CreateInstance(c.GetType());
                copy.Attach(cc);
                map[c] = cc;
            }
            foreach (Transform child in original.transform.Children())
            {
                GameObject childCopy = CopyObjects(child.gameObject, map);
                childCopy.transform.SetParentLocal(copy.transform);
            }
            return copy;
        }

        // The engine's and the UI library's own components keep all their state; a game script keeps
        // what Unity serialises: its public fields (and enabled).
        static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component) && t != typeof(Object); t = t.BaseType)
            {
                bool library = t.Assembly == typeof(Object).Assembly || t.Assembly.GetName().Name == "NGUI";
                if (t == typeof(MonoBehaviour)) continue;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    // Unity also copies private fields marked [SerializeField], and fields whose
                    // type is a user class or struct marked [Serializable]. This stub copies
                    // neither from a game script, so in the copy such fields keep whatever the
                    // script's constructor and field initialisers give them.
                    if (!library && (!f.IsPublic || !Serialisable(f.FieldType))) continue;
                    f.SetValue(to, CopyValue(f.GetValue(from), map));
                }
            }
        }

        static bool Serialisable(Type t)
        {
            if (t.IsArray) return Serialisable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serialisable(t.GetGenericArguments()[0]);
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
                || (t.IsValueType && t.Namespace == "UnityEngine");
        }

        static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            if (value is Object)
            {
                Object mapped;
                return map.TryGetValue((Object)value, out mapped) ? mapped : value;
            }
            if (value is Array)
            {
                Array a = (Array)((Array)value).Clone();
                for (int i = 0; i < a.Length; i++) a.SetValue(CopyValue(a.GetValue(i), map), i);
                return a;
            }
            if (value is IList && value.GetType().IsGenericType)
            {
                IList list = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in (IList)value) list.Add(CopyValue(item, map));
                return list;
            }
            return value;
        }
    }
}
