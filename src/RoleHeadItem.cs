/*
 * Shows one role's head icon in a list and lets the player select it. Awake finds the child
 * sprites and sign button by name and puts the head and m_PinJie sprites on the shared heads
 * atlas. A click passes m_iID to RoleManager's board.
 */
using UnityEngine;

public class RoleHeadItem : MonoBehaviour {


    public int m_iID;
    public UISlicedSprite m_sprHead;
    public UISprite m_sprHeadSel;
    private UISprite m_sprPinJie;
	public bool m_bIsClearStar;
    private int mPinJie;
    /// <summary>
    /// A value of 0 hides the badge through alpha 0. Any other value shows the sprite that
    /// GeneralItem.GetPinJiePicName returns, sized by MakePixelPerfect. Awake must have run first,
    /// because m_sprPinJie is null before it.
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
        get { return mPinJie; }
    }
    public UIButtonScale m_BtSign;
    private void Awake()
    {
        m_sprHead = transform.FindChild("Sprite (head)").GetComponent<UISlicedSprite>();
        m_sprHeadSel = transform.FindChild("Sprite (headsel)").GetComponent<UISprite>();
        m_sprPinJie = transform.FindChild("Sprite (pinjie)").GetComponent<UISprite>();
        m_sprHead.atlas = m_sprPinJie.atlas = GameUI.Get().m_HeadsAtlas;
        m_BtSign = transform.FindChild("Button(sign)").GetComponent<UIButtonScale>();
    }
    private static GameObject m_SelectGO = null;
    private void Update()
    {
       

    }

    private void OnClick()
    {
        if (RoleManager.Get().m_Broad != null)
        {
            RoleManager.Get().m_Broad.SetSelectObj(m_iID);
           
        }

    }


}
