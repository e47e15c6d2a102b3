using UnityEngine;

/// <summary>
/// A model hung on a link bone of a character (weapon, back item, wing) or on a named object: the
/// model "name/name" under model/, like a simple model. It is built (Create) once its asset is in
/// and the body to carry it exists; ChangPosition moves it to another link of the same body.
/// </summary>
public class EWeapon
{
    public string m_Name;
    public GameObject m_Model;
    // Set while the model has to be built (made or changed); Create clears it.
    public bool m_NeedRebuild = true;

    string m_LinkName;
    GameObject m_Parent;
    ECharModelElement m_Element;

    public EWeapon(string name, string linkName)
    {
        m_LinkName = linkName;
        SetModel(name);
    }

    void SetModel(string name)
    {
        m_Name = name;
        m_Element = new ECharModelElement(CHAR_PART.PART_WEAPON, name + "/" + name);
        m_Element.m_ModelType = name;
    }

    public bool IsLoadOK()
    {
        return m_Element.IsLoadOK();
    }

    /// <summary>
    /// Builds the model on the parent's link (the parent itself when it has no such link).
    /// </summary>
    public void Create(GameObject parent)
    {
        if (m_Model != null)
        {
            Object.Destroy(m_Model);
        }
        m_Parent = parent;
        m_Model = Object.Instantiate(m_Element.m_ObjectRequest.asset) as GameObject;
        m_Model.name = m_Name;
        Attach(FindLink(m_LinkName));
        m_NeedRebuild = false;
    }

    public void ChangPosition(string linkName)
    {
        if (linkName == m_LinkName)
        {
            return;
        }
        m_LinkName = linkName;
        if (m_Model != null && m_Parent != null)
        {
            Attach(FindLink(linkName));
        }
    }

    public void ChangeModel(string name)
    {
        m_Element.Destroy();
        SetModel(name);
        m_NeedRebuild = true;
    }

    public void Destroy()
    {
        m_Element.Destroy();
        if (m_Model != null)
        {
            m_Model.transform.parent = null;
            Object.Destroy(m_Model);
            m_Model = null;
        }
    }

    Transform FindLink(string linkName)
    {
        foreach (Transform t in m_Parent.GetComponentsInChildren<Transform>(true))
        {
            if (t.name == linkName)
            {
                return t;
            }
        }
        return m_Parent.transform;
    }

    void Attach(Transform link)
    {
        m_Model.transform.parent = link;
        m_Model.transform.localPosition = Vector3.zero;
        m_Model.transform.localRotation = Quaternion.identity;
        m_Model.layer = link.gameObject.layer;
    }
}
