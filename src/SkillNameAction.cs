/*
 * Plays a staged pop-in for one label of a skill name. Labels take turns in the order set by the
 * parent panel's m_LabelIndex. The label whose m_Index matches jumps to a 150x150 scale, shrinks
 * back to its start size and then advances the index to the next label. Nothing runs while the
 * panel is missing, unused or its index is -1. Because only InitData clears the finished flag, it
 * has to run before each playback.
 */
using UnityEngine;

public class SkillNameAction : MonoBehaviour
{
    public UILabel m_Label;
    public int m_StartW;
    public int m_StartH;
    public int m_Index;

    private Vector3 scale;
    private Vector3 m_MaxScale;
    public Vector3 m_StartScale;
    private bool changeScale;
    private bool isChangedScale;
    private float m_ProfAniDuringTime = 0.2f;

    public SkillNameActionPanel m_ParentPanel; 
    
    void Awake()
    {
        m_MaxScale = new Vector3(150, 150, 1);
        m_StartScale = new Vector3(m_StartW, m_StartH, 1);
    }

    void Update()
	{
        if(m_ParentPanel == null)
            return;
        if (!m_ParentPanel.m_IsUsing) 
            return;
        if(m_ParentPanel.m_LabelIndex == -1)
            return;
        if (m_Index == m_ParentPanel.m_LabelIndex)
        {
            m_Label.alpha = 1;
            m_Label.MarkAsChanged();
            if (!isChangedScale)
            {
                if (changeScale)
                {
                    // Shrinking covers the whole gap in m_ProfAniDuringTime. For example, a start
                    // width of 50 shrinks at (150-50)/0.2 = 500 units per second and takes about
                    // 0.2 seconds.
                    scale -= (m_MaxScale - m_StartScale) * Time.deltaTime / m_ProfAniDuringTime;
                    // Only x is checked. When it reaches m_StartW, the scale snaps to the start
                    // size and the label is marked done, so it will not replay before InitData.
                    if (scale.x <= m_StartW)
                    {
                        m_Label.alpha = 1;
                        scale = m_StartScale;
                        changeScale = false;
                        isChangedScale = true;
                        m_ParentPanel.m_LabelIndex++;
                    }
                    gameObject.transform.localScale = scale;
                }
                else
                {
                    // On the first frame of this label's turn it jumps to the maximum scale;
                    // shrinking starts on the next frame.
                    changeScale = true;
                    scale = m_MaxScale;
                    gameObject.transform.localScale = scale;
                }
            }
        }
        else
        {
            // Labels whose turn has not come stay invisible, while finished labels keep their
            // alpha.
            if(!isChangedScale)
            {
                m_Label.alpha = 0;
            }
        }
	}

    void OnEnable()
    {
    }

    //播放前进行初始化
    public void InitData()
    {
        // m_StartW and m_StartH are read again here, so values set after Awake take effect.
        m_MaxScale = new Vector3(150, 150, 1);
        m_StartScale = new Vector3(m_StartW, m_StartH, 1);
        scale = Vector3.zero;
        changeScale = false;
        isChangedScale = false;
        m_Label.alpha = 0;
        gameObject.transform.localScale = m_StartScale;
    }
}
