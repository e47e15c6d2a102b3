/*
 * Counts a label up from 0 to m_Num over about m_LabelAniTime seconds, once RewardManager reports
 * the star animation finished. It then marks the label animation finished on RewardManager and
 * starts its timer. OnEnable makes the label transparent and resets the counter, and labels with
 * empty text are skipped both there and in Update.
 */
using UnityEngine;

public class FinishLabelAction : MonoBehaviour
{
    private UILabel m_ActionLabel;
    private RewardManager m_RewardManager;
    public float m_LabelAniTime = 1.5f;

    /// <summary>
    /// Target value. It is set to 0 once reached, which stops further counting.
    /// </summary>
    public int m_Num;
    private float m_NumTemp;
    private int m_AddNum;

    void Awake()
    {
        m_ActionLabel = transform.GetComponent<UILabel>();
        m_RewardManager = RewardManager.Get();    
    }

    void OnEnable()
    {
        if (string.IsNullOrEmpty(m_ActionLabel.text))
        {
            return;
        }
        m_ActionLabel.alpha = 0f;
        m_NumTemp = 0;
        m_ActionLabel.text = m_NumTemp.ToString();

        m_AddNum = 0;
    }

    void Update()
    {
        if (m_RewardManager.m_FinishStarAni)
        {
            if (m_Num != 0)
            {
                if (string.IsNullOrEmpty(m_ActionLabel.text))
                {
                    return;
                }
                m_ActionLabel.alpha = 1f;
                // Each frame adds m_Num × deltaTime / m_LabelAniTime. For example, m_Num 30, a
                // duration of 1.5 and a 0.02 s frame give a step of 0.4. A step that would pass
                // m_Num is replaced by showing m_Num exactly.
                if (m_NumTemp + m_Num * Time.deltaTime / m_LabelAniTime <= m_Num)
                {
                    m_NumTemp += m_Num * Time.deltaTime / m_LabelAniTime;
                    m_ActionLabel.text = ((int)m_NumTemp).ToString();
                }
                else
                {
                    m_ActionLabel.text = m_Num.ToString();
                    // Only the first label to finish sets the flag and starts the timer.
                    if (!m_RewardManager.m_FinishLabelAni)
                    {
                        m_RewardManager.m_FinishLabelAni = true;
                        m_RewardManager.m_ETimer.Start();
                    }
                    m_Num = 0;
                }
            }
        }
    }
}
