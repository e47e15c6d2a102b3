// Stand-in for the Unity engine: the attributes that scripts put on their MonoBehaviours.
using System;

namespace UnityEngine
{
    /// <summary>Where the script appears in the editor's Component menu.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class AddComponentMenuAttribute : Attribute
    {
        public AddComponentMenuAttribute(string menuName)
        {
            componentMenu = menuName;
        }

        public string componentMenu { get; private set; }
    }

    /// <summary>The script also runs in the editor.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ExecuteInEditModeAttribute : Attribute
    {
    }

    /// <summary>Adding the script to a GameObject also adds a component of type m_Type0 if it has none.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponentAttribute : Attribute
    {
        public Type m_Type0;

        public RequireComponentAttribute(Type requiredComponent)
        {
            m_Type0 = requiredComponent;
        }
    }
}
