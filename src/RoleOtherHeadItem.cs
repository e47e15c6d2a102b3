/*
 * Shows one head icon in a RoleOtherManager list and is set up the same way as RoleHeadItem. Awake
 * finds the child sprites by name and assigns the heads atlas. m_PinJie drives a badge sprite, and
 * a click selects the entry on the manager's board by m_MasterGUID and m_iPartnerId.
 */
using UnityEngine;

public class RoleOtherHeadItem : MonoBehaviour {


    public long m_MasterGUID;
    public int m_iPartnerId;
    public UISlicedSprite m_sprHead;
    public UISprite m_sprHeadSel;
    private RoleOtherManager m_Manager;
    private UISprite m_sprPinJie;
    private int mPinJie;
    /// <summary>
    /// Zero hides the badge with alpha 0; other values show GeneralItem.GetPinJiePicName's sprite.
    /// This is only valid after Awake.
    /// </summary>
    public int m_PinJie
    {
        set 
        { 
            mPinJie = value;
            m_sprPinJie.alpha = (mPinJie == 0) ? 0 : 1;
            m_sprPinJie.spriteName = GeneralItem.GetPinJiePicName(mPinJie);
            m_sprPinJie.MakePixelPerfect();
        }
        get { return  mPinJie; }
    }
    void Awake()
    {
        m_sprHead = transform.FindChild("Sprite (head)").GetComponent<UISlicedSprite>();
        m_sprHeadSel = transform.FindChild("Sprite (headsel)").GetComponent<UISprite>();
        m_sprPinJie = transform.FindChild("Sprite (pinjie)").GetComponent<UISprite>();
        m_sprHead.atlas = m_sprPinJie.atlas = GameUI.Get().m_HeadsAtlas;
    }
    private void OnClick()
    {
        if (RoleOtherManager.Get().m_Broad != null)
        {
            RoleOtherManager.Get().m_Broad.SetSelectObj(m_MasterGUID, m_iPartnerId);
        }

    }
}
