using UnityEngine;

/// <summary>
/// A visual effect, at an object (m_Owner) or at a place (m_Pos). Before Init the caller says
/// where it goes on the object (m_PosType, m_PosOffset), how it is turned (m_Direction) and
/// whether it moves with the object (m_Attach). Effects are art: the one asked for comes back as
/// a blank particle effect of that name.
/// </summary>
public class EEffect
{
    public string m_Name;
    public MyObj m_Owner;
    public Vector3 m_Pos;
    public Vector3 m_PosOffset = Vector3.zero;
    public EFFECT_POS_TYPE m_PosType = EFFECT_POS_TYPE.FOOT;
    public EFFECT_DIRECTION_TYPE m_Direction = EFFECT_DIRECTION_TYPE.NONE;
    public EFFECT_ATTACH_TYPE m_Attach = EFFECT_ATTACH_TYPE.NONE;
    public EFFECT_BLEND_TYPE m_BlendType = EFFECT_BLEND_TYPE.ALPHA_BLEND;
    public GameObject m_Model;

    public EEffect(string name, MyObj owner)
    {
        m_Name = name;
        m_Owner = owner;
    }

    public EEffect(string name, Vector3 pos)
    {
        m_Name = name;
        m_Pos = pos;
    }

    public void Init()
    {
        Create();
        Play();
    }

    /// <summary>
    /// Makes the effect when it is not there (or was destroyed with what carried it), shows it
    /// and puts it in place.
    /// </summary>
    public void Create()
    {
        if (m_Model == null)
        {
            m_Model = new GameObject(m_Name);
            m_Model.AddComponent<ParticleSystem>();
        }
        m_Model.SetActiveRecursively(true);

        EDrawObj drawObj = (m_Owner != null) ? m_Owner.m_DrawObj : null;
        if (drawObj != null && m_Attach != EFFECT_ATTACH_TYPE.NONE)
        {
            m_Model.transform.parent = drawObj.m_Obj.transform;
        }
        else
        {
            m_Model.transform.parent = null;
        }

        m_Model.transform.position = GetPlace(drawObj);

        if (m_Direction == EFFECT_DIRECTION_TYPE.GROUND)
        {
            m_Model.transform.eulerAngles = Vector3.zero;
        }
        else if (m_Direction == EFFECT_DIRECTION_TYPE.PLAYER && drawObj != null)
        {
            m_Model.transform.eulerAngles = new Vector3(0, drawObj.m_Obj.transform.eulerAngles.y, 0);
        }
    }

    /// <summary>
    /// The feet are the object's position; its centre is half its height up and its name board
    /// above its head. Without an object the place is m_Pos. The *_OFFSET kinds add m_PosOffset.
    /// </summary>
    Vector3 GetPlace(EDrawObj drawObj)
    {
        Vector3 place = m_Pos;
        float height = 0f;
        if (drawObj != null)
        {
            place = drawObj.GetPosition();
            height = drawObj.m_fHeight;
        }

        switch (m_PosType)
        {
            case EFFECT_POS_TYPE.CENTER:
            case EFFECT_POS_TYPE.SLOT:
                place += Vector3.up * (height * 0.5f);
                break;
            case EFFECT_POS_TYPE.CENTER_OFFSET:
            case EFFECT_POS_TYPE.SLOT_OFFSET:
                place += Vector3.up * (height * 0.5f) + m_PosOffset;
                break;
            case EFFECT_POS_TYPE.FOOT_OFFSET:
                place += m_PosOffset;
                break;
            case EFFECT_POS_TYPE.NAME_BOARD:
                place += Vector3.up * height;
                break;
        }
        return place;
    }

    public void Play()
    {
        if (m_Model == null)
        {
            return;
        }
        foreach (ParticleSystem ps in m_Model.GetComponentsInChildren<ParticleSystem>())
        {
            ps.Play();
        }
    }

    public void Stop()
    {
        if (m_Model == null)
        {
            return;
        }
        foreach (ParticleSystem ps in m_Model.GetComponentsInChildren<ParticleSystem>())
        {
            ps.Stop();
        }
    }

    public bool IsPlaying()
    {
        if (m_Model == null)
        {
            return false;
        }
        foreach (ParticleSystem ps in m_Model.GetComponentsInChildren<ParticleSystem>())
        {
            if (ps.isPlaying)
            {
                return true;
            }
        }
        return false;
    }

    public void Hide()
    {
        if (m_Model != null)
        {
            m_Model.SetActiveRecursively(false);
        }
    }

    public void Destroy()
    {
        if (m_Model != null)
        {
            m_Model.transform.parent = null;
            Object.Destroy(m_Model);
            m_Model = null;
        }
    }
}
