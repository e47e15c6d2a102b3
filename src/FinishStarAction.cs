/*
 * Plays stars one after another. The static index names the star whose turn it is, and a star with
 * a matching m_Index and sprite "xingxing" jumps to five times its 67 by 62 base size, then
 * shrinks back over m_StarAniDuringTime before advancing index. When index reaches 4 minus
 * m_ZhongHeChengJi, RewardManager.m_FinishStarAni is set, which lets FinishLabelAction start
 * counting.
 */
using UnityEngine;

public class FinishStarAction : MonoBehaviour
{
    private Vector3 scale;
    private bool changeScale;
    private bool isChangedScale;

    public int m_Index;

    public static int index;

    public float m_StarAniDuringTime = 0.1f;
    private Vector3 m_MaxScale;
    private Vector3 m_StartScale;

    private int m_SpriteW = 67;
    private int m_SpriteH = 62;

    void Awake()
    {
        m_StartScale = new Vector3(m_SpriteW, m_SpriteH, 1);
        m_MaxScale = new Vector3(m_SpriteW * 5, m_SpriteH * 5, 1);
    }

    void Update()
    {
        if (m_Index == index && !isChangedScale)
        {
            if (changeScale)
            {                
                // The shrink covers the whole max-to-start distance in the duration: (335 − 67) /
                // 0.1 = 2680 units per second on x.
                scale -= (m_MaxScale - m_StartScale) * Time.deltaTime / m_StarAniDuringTime;
                if (scale.x <= m_SpriteW)
                {
                    scale = m_StartScale;
                    changeScale = false;
                    isChangedScale = true;
                    index++;
                    if (index == 4 - RewardManager.Get().m_ZhongHeChengJi)
                    {
                        RewardManager.Get().m_FinishStarAni = true;
                    }
                }
                gameObject.transform.localScale = scale;
            }
            else if (gameObject.GetComponent<UISprite>().spriteName.Equals("xingxing"))
            {
                changeScale = true;
                scale = m_MaxScale;
                gameObject.transform.localScale = scale;
            }
            else
            {
                // A star with any other sprite keeps waiting at zero scale and does not advance
                // index.
                changeScale = false;
            }
        }
    }
    /// <summary>
    /// Each enable starts at zero scale, so a star stays invisible until its turn.
    /// </summary>
    void OnEnable()
    {
        scale = Vector3.zero;
        changeScale = false;
        isChangedScale = false;
        gameObject.transform.localScale = scale;
    }
}
