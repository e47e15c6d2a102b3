/*
 * Plays a shrink-in animation on a series of sprites, one after another. A static index shared by
 * every instance names the active entry. The instance whose m_Index matches it scales down from
 * m_MaxScale to its start size over about m_ProfAniDuringTime seconds, then increments the index
 * so the next entry starts. OnEnable resets only the per-instance state, not the shared index.
 */
using UnityEngine;

public class CreatRoleNameAction : MonoBehaviour
{
    Vector3 scale;
    bool changeScale = false;
    bool isChangedScale = false;
    public float m_ProfAniDuringTime = 0.2f;
    /// <summary>
    /// 每个动作对应的编号
    /// </summary>
    public int m_Index;

    /// <summary>
    /// 当前动作
    /// </summary>
    public static int index = 0;
    /// <summary>
    /// 动作图片链接
    /// </summary>
    public UISprite m_Sprite;

    public int m_StartW;
    public int m_StartH;
    private Vector3 m_MaxScale;
    private Vector3 m_StartScale;       


    private void Awake() 
	{
        m_MaxScale = new Vector3(225, 248, 1);
        // This is built in Awake, so m_StartW and m_StartH must already hold their Inspector
        // values at that point.
        m_StartScale = new Vector3(m_StartW, m_StartH, 1);
    }

    private void Update()
    {
        if (this.m_Index == index)
        {
            m_Sprite.enabled = true;
            if (!isChangedScale)
            {
                if (changeScale)
                {
                    // Each frame removes deltaTime divided by the duration of the full span. For
                    // example, a width going from 225 down to 100 over 0.2 s shrinks by 625 per
                    // second.
                    scale = scale - (m_MaxScale - m_StartScale) * Time.deltaTime / m_ProfAniDuringTime;
                    // Only x is tested, so the width alone decides when the shrink is finished;
                    // the scale then snaps to the exact start size.
                    if (scale.x <= m_StartW)
                    {
                        m_Sprite.alpha = 1;
                        scale = m_StartScale;
                        changeScale = false;
                        isChangedScale = true;
                        index++;
                    }
                    gameObject.transform.localScale = scale;
                }
                else
                {
                    // On the first active frame the sprite jumps to the maximum scale at reduced
                    // alpha, and the shrink begins on the next frame.
                    changeScale = true;
                    scale = m_MaxScale;
                    m_Sprite.alpha = 0.2901961f;//(74 / 255f);
                    gameObject.transform.localScale = scale;
                }
            }
        }
        else if (!isChangedScale)
        {
            m_Sprite.enabled = false;
        }
    }

    private void OnEnable()
    {
        m_Sprite.enabled = false;
        scale = Vector3.zero;
        changeScale = false;
        isChangedScale = false;
    }
}
