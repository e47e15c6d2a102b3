/*
 * A list entry showing a name, a count, an icon and a rank picture; callers drive it only through
 * write-only properties that copy values onto its labels and sprites.
 */
using UnityEngine;

public class HaoLiItem : MonoBehaviour 
{

    private UILabel m_lblName;
    private UILabel m_lblCount;
    private UISprite m_sprIcon;
    private UISprite m_sprRank;

    public string m_Name
    {
        set {
            if (m_lblName != null)
            {
                m_lblName.text = value;
            }
        }
    
    }

    /// <summary>
    /// One color goes to both the name and the count label, so the two always match.
    /// </summary>
    public Color m_NameColor
    {
        set {
            if (m_lblName != null)
            {
                m_lblName.color = value;
            }

            if (m_lblCount != null)
            {
                m_lblCount.color = value;
            }
        }
    }

    public int m_Count
    {
        set {
            if (m_lblCount != null)
            {
                m_lblCount.text = value.ToString();
            }
        }
    
    }

    /// <summary>
    /// One assignment gives the icon and the rank sprite the same atlas, so both sprite names must
    /// exist in that atlas.
    /// </summary>
    public UIAtlas m_IconAtlas
    {
        set {
            m_sprIcon.atlas = m_sprRank.atlas = value;
        }
    }


    public string m_IconName
    {
        set {
            m_sprIcon.spriteName = value;
        }
    }

    public string m_sRankPic
    {
        set {
            m_sprRank.spriteName = value;
        }
    }


    void Awake()
    {

    }
    void Start()
    {
    }

    void Update()
    {

    }
}
