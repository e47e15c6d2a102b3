/*
 * Checks every frame: shows the sprite while the player's m_iCurChongZhiMoney is zero or less and
 * hides it once it is positive. enabled is written only when it changes.
 */
using UnityEngine;

public class ShouChongEvent : MonoBehaviour
{
    private UISprite m_Sprite;
    void Awake()
    {
        m_Sprite = GetComponent<UISprite>();
    }

    void OnEnable()
    {
    }

	void Update () 
    {
        if (GameMain.m_sGameMain.m_Me.m_PlayerData.m_iCurChongZhiMoney > 0)
        {
            if (m_Sprite.enabled)
                m_Sprite.enabled = false;
        }
        else
        {
            if (!m_Sprite.enabled)
                m_Sprite.enabled = true;
        }
	}
}
