// Stand-in for the Unity engine: Component and Behaviour, the parts a GameObject is made of.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject m_GameObject;
        internal bool m_Awoken;

        public GameObject gameObject { get { return m_GameObject; } }
        public Transform transform { get { return m_GameObject.transform; } }

        public override string name
        {
            get { return m_GameObject != null ? m_GameObject.name : base.name; }
            set { if (m_GameObject != null) m_GameObject.name = value; else base.name = value; }
        }

        public bool active
        {
            get { return m_GameObject.active; }
            set { m_GameObject.active = value; }
        }

        public Collider collider { get { return m_GameObject.collider; } }
        public Renderer renderer { get { return m_GameObject.renderer; } }
        public Camera camera { get { return m_GameObject.camera; } }

        public T GetComponent<T>() where T : Component { return m_GameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return m_GameObject.GetComponent(type); }
        public Component GetComponent(string type) { return m_GameObject.GetComponent(type); }
        public T GetComponentInChildren<T>() where T : Component { return m_GameObject.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() where T : Component { return m_GameObject.GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component { return m_GameObject.GetComponentsInChildren<T>(includeInactive); }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            m_GameObject.SendMessage(methodName, value, options);
        }

        public void SendMessage(string methodName, object value)
        {
            m_GameObject.SendMessage(methodName, value);
        }

        public void SendMessage(string methodName, SendMessageOptions options)
        {
            m_GameObject.SendMessage(methodName, null, options);
        }

        public void BroadcastMessage(string methodName, object value, SendMessageOptions options)
        {
            m_GameObject.BroadcastMessage(methodName, value, options);
        }

        // Is the component's object live in the scene (not an asset, not destroyed)?
        internal bool InScene
        {
            get { return m_GameObject != null && !m_GameObject.m_IsAsset && !m_Destroyed; }
        }

        internal virtual bool IsEnabled { get { return true; } }

        internal void DestroyComponent()
        {
            if (m_Destroyed) return;
            // Unity refuses to destroy a Transform and only logs an error. This stub instead
            // passes the whole GameObject to Object.DestroyNow.
            if (this is Transform)
            {
                Object.DestroyNow(m_GameObject);
                return;
            }
            if (m_Awoken && m_GameObject.activeInHierarchy && IsEnabled) Messages.Call(this, "OnDisable");
            if (m_Awoken) Messages.Call(this, "OnDestroy");
            m_GameObject.m_Components.Remove(this);
            m_Destroyed = true;
            PlayerLoop.Unregister(this);
        }
    }

    public class Behaviour : Component
    {
        bool m_Enabled = true;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                if (m_Awoken && InScene && m_GameObject.activeInHierarchy)
                    Messages.Call(this, value ? "OnEnable" : "OnDisable");
            }
        }

        internal override bool IsEnabled { get { return m_Enabled; } }
    }
}
