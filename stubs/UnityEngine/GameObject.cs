// Stand-in for the Unity engine: GameObject, a named node of the scene that holds components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal List<Component> m_Components = new List<Component>();
        internal bool m_ActiveSelf = true;
        internal bool m_KeepOnLoad;
        // Objects built from an asset (a prefab) are templates: no life cycle until instantiated.
        internal bool m_IsAsset;
        Transform m_Transform;

        public int layer;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, false)
        {
        }

        internal GameObject(string name, bool isAsset)
        {
            this.name = name;
            m_IsAsset = isAsset;
            m_Transform = new Transform();
            Attach(m_Transform);
            if (!isAsset) PlayerLoop.AddRoot(this);
        }

        public Transform transform { get { return m_Transform; } }
        public GameObject gameObject { get { return this; } }

        public bool activeSelf { get { return m_ActiveSelf; } }

        public bool activeInHierarchy
        {
            get
            {
                if (!m_ActiveSelf) return false;
                Transform p = m_Transform.parent;
                return p == null || p.gameObject.activeInHierarchy;
            }
        }

        // The old property reads as activeInHierarchy and sets as SetActive.
        public bool active
        {
            get { return activeInHierarchy; }
            set { SetActive(value); }
        }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value) return;
            Lifecycle.Change(this, delegate { m_ActiveSelf = value; });
        }

        public void SetActiveRecursively(bool state)
        {
            Lifecycle.Change(this, delegate { SetFlagRecursively(state); });
        }

        void SetFlagRecursively(bool state)
        {
            m_ActiveSelf = state;
            foreach (Transform child in m_Transform.Children())
                child.gameObject.SetFlagRecursively(state);
        }

        public Collider collider { get { return GetComponent<Collider>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }

        public T GetComponent<T>() where T : Component
        {
            return (T)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_Components)
            {
                if (type.IsInstanceOfType(c)) return c;
            }
            return null;
        }

        public Component GetComponent(string type)
        {
            foreach (Component c in m_Components)
            {
                if (c.GetType().Name == type) return c;
            }
            return null;
        }

        public T GetComponentInChildren<T>() where T : Component
        {
            T[] all = GetComponentsInChildren<T>(false);
            return all.Length > 0 ? all[0] : null;
        }

        public T[] GetComponentsInChildren<T>() where T : Component
        {
            return GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
        {
            List<T> list = new List<T>();
            Collect(list, includeInactive);
            return list.ToArray();
        }

        void Collect<T>(List<T> list, bool includeInactive) where T : Component
        {
            if (!includeInactive && !activeInHierarchy && !m_IsAsset) return;
            foreach (Component c in m_Components)
            {
                if (c is T) list.Add((T)c);
            }
            foreach (Transform child in m_Transform.Children())
            {
                if (includeInactive || child.gameObject.m_ActiveSelf) child.gameObject.Collect(list, includeInactive);
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(string className)
        {
            Type type = TypeFinder.Find(className);
            if (type == null)
            {
                Debug.LogError("AddComponent: no script class named " + className);
                return null;
            }
            return AddComponent(type);
        }

        public Component AddComponent(Type type)
        {
            // Unity also adds the components that a [RequireComponent] attribute on the type
            // names. This stub creates and attaches only the one type it is asked for.
            Component c = (Component)Activator.CreateInstance(type);
            Attach(c);
            Lifecycle.Added(c);
            return c;
        }

        internal void Attach(Component c)
        {
            c.m_GameObject = this;
            m_Components.Add(c);
        }

        public void SendMessage(string methodName, object value)
        {
            SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
        }

        public void SendMessage(string methodName, SendMessageOptions options)
        {
            SendMessage(methodName, null, options);
        }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool found = Messages.Send(this, methodName, value);
            if (!found && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
        }

        public void BroadcastMessage(string methodName, object value)
        {
            BroadcastMessage(methodName, value, SendMessageOptions.RequireReceiver);
        }

        public void BroadcastMessage(string methodName, object value, SendMessageOptions options)
        {
            bool found = Broadcast(methodName, value);
            if (!found && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("BroadcastMessage " + methodName + " has no receiver on " + name);
        }

        bool Broadcast(string methodName, object value)
        {
            if (!activeInHierarchy) return false;
            bool found = Messages.Send(this, methodName, value);
            foreach (Transform child in m_Transform.Children())
            {
                if (child.gameObject.Broadcast(methodName, value)) found = true;
            }
            return found;
        }

        // A bare name anywhere; a path "a/b/c" from an object named a anywhere, or from a root
        // object when it starts with '/'. Only active objects.
        public static GameObject Find(string name)
        {
            bool fromRoot = name.StartsWith("/");
            string path = name.TrimStart('/');
            int slash = path.IndexOf('/');
            string first = slash < 0 ? path : path.Substring(0, slash);
            foreach (GameObject root in PlayerLoop.Roots())
            {
                foreach (GameObject start in fromRoot ? new List<GameObject> { root } : root.FindAllByName(first))
                {
                    if (!start.activeInHierarchy || start.name != first) continue;
                    if (slash < 0) return start;
                    Transform t = start.transform.Find(path.Substring(slash + 1));
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
            }
            return null;
        }

        List<GameObject> FindAllByName(string n)
        {
            List<GameObject> found = new List<GameObject>();
            if (!activeInHierarchy) return found;
            if (name == n) found.Add(this);
            foreach (Transform child in m_Transform.Children())
                found.AddRange(child.gameObject.FindAllByName(n));
            return found;
        }

        internal void DestroyTree()
        {
            if (m_Destroyed) return;
            foreach (Transform child in m_Transform.Children())
                child.gameObject.DestroyTree();
            foreach (Component c in m_Components.ToArray())
            {
                if (c is Transform) continue;
                c.DestroyComponent();
            }
            m_Transform.Detach();
            m_Transform.m_Destroyed = true;
            m_Destroyed = true;
            PlayerLoop.RemoveRoot(this);
        }
    }
}
