using UnityEngine;

/// <summary>
/// The visible side of an object: a GameObject at the object's place that carries its model
/// (m_Model, made by the object's CreateDraw), a default model shown while the real one is
/// missing, and a picking collider for when the model has none. It lives across level loads; the
/// object destroys its model and GameObject when it goes.
/// </summary>
public class EDrawObj
{
    // Rays for the ground (the level's objects on the Ground layer) start this far above the
    // object, as GetHitPoint's start above the map.
    public static float m_fRayHeight = 200.0f;

    public MyObj m_MObj;
    public GameObject m_Obj;
    public ECharModel m_Model;
    // Set once the object stands on the ground of the loaded level; LeaveScene clears it.
    public bool m_bOnGround = false;
    public float m_fHeight;
    public float m_fWidth;

    GameObject m_DefaultModel;
    bool m_bShowDefault = false;
    BoxCollider m_Collider;

    public EDrawObj(MyObj obj)
    {
        m_MObj = obj;

        m_Obj = new GameObject(obj.GetType().Name);
        Object.DontDestroyOnLoad(m_Obj);
        m_Obj.layer = GameMain.m_sGameMain.m_LayerDic["Player"];

        m_Collider = m_Obj.AddComponent<BoxCollider>();
        m_Collider.enabled = false;

        // The default model is art: a blank placeholder.
        m_DefaultModel = new GameObject("DefaultModel");
        m_DefaultModel.transform.parent = m_Obj.transform;
        m_DefaultModel.transform.localPosition = Vector3.zero;
        m_DefaultModel.SetActiveRecursively(false);

        EDrawObjManager.Get().Add(this);
    }

    /// <summary>
    /// Builds the model once its parts are in; the player waits for the level before it is put
    /// on the ground.
    /// </summary>
    public void Tick()
    {
        if (m_Model != null)
        {
            m_Model.Tick();
        }

        if (!m_bOnGround && m_MObj == GameMain.m_sGameMain.m_Me && EEngine.Get().GetScene().LoadOK())
        {
            PlaceOnGround();
        }
    }

    public Vector3 GetPosition()
    {
        return m_Obj.transform.position;
    }

    public void SetPosition(Vector3 pos)
    {
        m_Obj.transform.position = pos;
    }

    public void SetDirection(Vector3 dir)
    {
        m_Obj.transform.eulerAngles = dir;
    }

    /// <summary>
    /// The model is put back at the object's place.
    /// </summary>
    public void UpdatePos()
    {
        if (m_Model != null)
        {
            m_Model.SetPosition(m_Obj.transform.position);
        }
    }

    /// <summary>
    /// The object turns to its owner's direction (degrees around the vertical axis).
    /// </summary>
    public void UpdateDirection()
    {
        m_Obj.transform.eulerAngles = new Vector3(0, m_MObj.m_CurrentDir, 0);
    }

    /// <summary>
    /// Moves by the offset on the ground plane; the height follows the ground under the object,
    /// so an object above it (riding) stays as high above it.
    /// </summary>
    public void Move(Vector3 moveSpeed)
    {
        Vector3 pos = m_Obj.transform.position;
        Vector3 newPos = pos + moveSpeed;
        float groundY, newGroundY;
        if (GetGroundHeight(pos, out groundY) && GetGroundHeight(newPos, out newGroundY))
        {
            newPos.y = pos.y + newGroundY - groundY;
        }
        m_Obj.transform.position = newPos;
    }

    public void Rotate(Vector3 rotateSpeed)
    {
        m_Obj.transform.eulerAngles = m_Obj.transform.eulerAngles + rotateSpeed;
        m_MObj.m_CurrentDir = m_Obj.transform.eulerAngles.y;
    }

    /// <summary>
    /// Puts the object on the ground under it, when there is ground under it.
    /// </summary>
    public void PlaceOnGround()
    {
        Vector3 pos = m_Obj.transform.position;
        float groundY;
        if (GetGroundHeight(pos, out groundY))
        {
            pos.y = groundY;
            m_Obj.transform.position = pos;
            m_bOnGround = true;
        }
    }

    bool GetGroundHeight(Vector3 pos, out float height)
    {
        RaycastHit hit;
        int mask = 1 << GameMain.m_sGameMain.m_LayerDic["Ground"];
        if (Physics.Raycast(new Vector3(pos.x, pos.y + m_fRayHeight, pos.z), -Vector3.up, out hit, Mathf.Infinity, mask))
        {
            height = hit.point.y;
            return true;
        }
        height = pos.y;
        return false;
    }

    public void Show()
    {
        m_Obj.SetActiveRecursively(true);
        m_DefaultModel.SetActiveRecursively(m_bShowDefault);
    }

    public void Hide()
    {
        m_Obj.SetActiveRecursively(false);
    }

    /// <summary>
    /// The default model stands in while the model's parts are being downloaded.
    /// </summary>
    public void ShowDefaultModel(bool show)
    {
        m_bShowDefault = show;
        m_DefaultModel.SetActiveRecursively(show);
    }

    public void PlayAction(EAction act)
    {
        if (m_Model != null)
        {
            m_Model.PlayAnimation(act);
        }
    }

    public void ChangeElement(CHAR_PART type, string name)
    {
        if (m_Model != null)
        {
            m_Model.ChangeElement(type, name);
        }
    }

    public void ChangeWeapon(string name)
    {
        if (m_Model != null)
        {
            m_Model.ChangeWeapon(name);
        }
    }

    public void ChangeWing(string name)
    {
        if (m_Model != null)
        {
            m_Model.ChangeWing(name);
        }
    }

    public void ChangeFabao(string name)
    {
        if (m_Model != null)
        {
            m_Model.ChangeFabao(name);
        }
    }

    /// <summary>
    /// The model's collider once it is built, else the object's own.
    /// </summary>
    public Collider GetCollider()
    {
        if (m_Model != null && m_Model.m_Collider != null)
        {
            return m_Model.m_Collider;
        }
        return m_Collider;
    }
}
