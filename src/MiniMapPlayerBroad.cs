/*
 * Keeps a minimap marker in step with one game object. Each frame it scales the object's world x
 * and z by the scene size into local map space and counters the parent's z rotation. It hides the
 * sprite while the object is dead and can blink it. The first instance started while
 * MiniMapManager has no base sprite becomes that base.
 */
using UnityEngine;

public class MiniMapPlayerBroad : MonoBehaviour
{
    public float m_ScaleX = 0.05f;
    public float m_ScaleZ = 0.05f;

    bool m_bIsShine = false;
    string m_TexName;
    MyObj m_RefObj;
    UISprite m_Sprite;

    int m_Counter;
    ETimer m_Timer;

    void Start()
    {
        m_Sprite = gameObject.GetComponent<UISprite>();
        if (m_Sprite != null && !string.IsNullOrEmpty(m_TexName))
            m_Sprite.spriteName = m_TexName;
        transform.localScale = new Vector3(m_ScaleX, m_ScaleZ, 0f);
        OnShow();
    }

    void Update()
    {
        if (m_RefObj != null)
        {
            if (m_RefObj.IsDead())
                Show(false);
            else
                Show(true);

            float xx = m_RefObj.GetPosition().x / GameMain.m_sGameMain.m_SceneSize.x;
            float zz = m_RefObj.GetPosition().z / GameMain.m_sGameMain.m_SceneSize.z;
            // Both axes are negated, so an object at x = 50 in a scene 100 wide sits at local x =
            // -0.5.
            transform.localPosition = new Vector3(-xx, -zz, 0f);
            if (transform.parent != null)
                transform.localEulerAngles = new Vector3(0, 0, -transform.parent.localEulerAngles.z);

            if (m_bIsShine && m_Timer != null && m_Timer.TimePass(0.2f) && m_Sprite != null)
            {
                // Alpha flips every 0.2 s: 1 gives (1+1)%2 = 0, and 0 gives 1. A fractional alpha
                // truncates to 0 and becomes 1.
                m_Sprite.color = new Color(1, 1, 1, ((int)m_Sprite.color.a + 1) % 2);
                m_Timer.Stop();
                m_Timer.Start();
            }
        }
        else
        {
            // With no reference object, the marker removes its own game object.
            Destroy();
        }
    }

    public void SetTexName(string name)
    {
        if (string.IsNullOrEmpty(name))
            return;

        m_TexName = name;
        if (m_Sprite != null)
            m_Sprite.spriteName = m_TexName;
    }

    public string GetTexName()
    {
        return m_TexName;
    }

    public void SetRefObj(MyObj obj)
    {
        if (obj == null)
            return;

        // Null is ignored, so an assigned reference is never cleared here.
        m_RefObj = obj;
    }

    public void SetShine(bool isShine)
    {
        m_bIsShine = isShine;
        if (isShine)
        {
            m_Timer = new ETimer();
            m_Timer.Start();
        }
    }

    public void Destroy()
    {
        Destroy(gameObject);
    }

    public void Show(bool isShow)
    {
        if (m_Sprite != null)
            if (m_Sprite.enabled != isShow)
                m_Sprite.enabled = isShow;
    }

    public void SetScale(float x, float z)
    {
        m_ScaleX = x;
        m_ScaleZ = z;
        transform.localScale = new Vector3(x, z, 0f);
    }

    void OnShow()
    {
        // Binds to the local player, deactivates itself and registers its sprite as the base
        // before ShowAllPlayer runs.
        if (MiniMapManager.Get().m_BasePlayerSprite == null)
        {
            SetRefObj(GameMain.m_sGameMain.m_Me);
            gameObject.SetActiveRecursively(false);
            MiniMapManager.Get().m_BasePlayerSprite = GetComponent<UISprite>();
            MiniMapManager.Get().ShowAllPlayer();
        }
    }
}
