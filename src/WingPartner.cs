/*
 * Shows one partner slot on the wing board. SetData fills it from the player's general data or
 * shows the empty-slot label instead. A click either opens partner selection or sends a message
 * for the slot.
 */
using UnityEngine;

public class WingPartner : MonoBehaviour
{
    public int m_iIndex;            //预设好的索引
    private int m_iPartnerID;

    private UILabel m_lblName;
    private UISprite m_sprHead;
    private UISprite m_sprRank;
    private UISprite m_sprXie;

    // yuhua 
    private UILabel m_lblXuanZeHuoBan;

    void Awake()
    {
        // All five children must exist, since every lookup is dereferenced without a check.
        m_lblName = transform.FindChild("Label").GetComponent<UILabel>();
        m_sprHead = transform.FindChild("SlicedSprite (head)").GetComponent<UISprite>();
        m_sprRank = transform.FindChild("Sprite (tubiaokaung)").GetComponent<UISprite>();
        m_sprXie = transform.FindChild("Sprite (xie)").GetComponent<UISprite>();

        // yuhua
        m_lblXuanZeHuoBan = transform.FindChild("Label(xuanzehuoban)").GetComponent<UILabel>();
        m_sprHead.atlas = GameUI.Get().m_HeadsAtlas;
        m_sprRank.atlas = GameUI.Get().m_HeadsAtlas;
        m_lblXuanZeHuoBan.text = GameUI.Get().GetDicText(0x000028F5);
        m_lblXuanZeHuoBan.SetLabelSize(21);
    }

    void Update()
    {

    }

    void OnClick()
    {
        // For an empty slot, the selection board opens, the slot index is recorded in WingManager
        // for the choice, and the wing board hides.
        if (m_iPartnerID == 0)
        {
            GeneralManager.Get().Show(true, EM_OPENTYPE.OPEN_YUHUA);
            WingManager.Get().m_iCurSelIndex = m_iIndex;
            WingManager.Get().Show(false);
        }
        else
        {
            // A filled slot sends partner ID 0 for its index.
            SendWingYuHuaMsg yh = new SendWingYuHuaMsg();
            yh.m_index = m_iIndex;
            yh.m_PartnerID = 0;
            yh.Send();
        }
    }

    public void SetData(int mPartnerID)
    {
        m_iPartnerID = mPartnerID;
        // Only positive ids are shown; zero or negative ones fall to the empty view. The id must
        // be a key in m_GeneralDic, or the lookup throws.
        if (m_iPartnerID > 0)
        {
            m_lblName.text = WishPoolManager.Get().GetQuaColor(mPartnerID) + GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[mPartnerID].m_sName;
            m_sprHead.spriteName = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[mPartnerID].m_sHeadImg;
            m_sprRank.spriteName = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[mPartnerID].m_sPinJiePicName;

            // Alpha, not active state, switches between the filled and empty views.
            m_sprHead.alpha = 1;
            m_sprRank.alpha = 1;
            m_sprXie.alpha = 1;
            m_lblXuanZeHuoBan.alpha = 0;

            GeneralItem.SetStar(GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[mPartnerID].m_iStarRank, GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[mPartnerID].m_iPinJie, transform);
        }
        else
        {
            m_lblXuanZeHuoBan.alpha = 1;
            m_sprXie.alpha = 0;
            m_lblName.text = string.Empty;
            m_sprHead.alpha = 0;
            m_sprRank.alpha = 0;
            GeneralItem.SetStar(-1, 0, transform);
        }
    }
}
