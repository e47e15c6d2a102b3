/*
 * Drives one reward-tier row of a sign-in panel. Awake caches five BagItemBroad slots, a title
 * label, a state sprite and a claim button, and records where the sprite starts. SetDangWeiData
 * then fills the slots, title and state display, so Awake must have run first. The tier type
 * stored there is what SendGetAward later sends.
 */
using System.Collections.Generic;
using UnityEngine;

public class DangWeiItem : MonoBehaviour
{
    private UILabel m_lblTitle;
    private int m_iType = 1;
    private List<BagItemBroad> m_BagItemList = new List<BagItemBroad>();
    private int m_iState = 0;
    private UISprite m_sprState;
    private GameObject m_goLingQu;

    /// <summary>
    /// Starting local position of the state sprite, used to bring it back after state 2 moves it
    /// away.
    /// </summary>
    private Vector3 mVDefaut;

    void Awake()
    {
        for (int i = 0; i < 5; i++)
        {
            BagItemBroad go = transform.FindChild("Item/item" + i).GetComponent<BagItemBroad>();
            m_BagItemList.Add(go);
        }
        m_lblTitle = transform.FindChild("Label").GetComponent<UILabel>();

        UILabel lblLingQu = transform.Find("Button(lingqu)/Label").GetComponent<UILabel>();
        lblLingQu.text = GameUI.Get().GetDicText(50061);
        lblLingQu.SetLabelSize(24);

        m_goLingQu = transform.Find("Button(lingqu)").gameObject;

        m_sprState = transform.FindChild("Sprite (state)").GetComponent<UISprite>();

        mVDefaut = m_sprState.transform.localPosition;
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void SetDangWeiData(int cntday, List<Item> list, int DangWeitype, int mState)
    {
        m_iType = DangWeitype;
        m_iState = mState;
        // The title is dictionary entry 50058, formatted with cntday as its only argument.
        m_lblTitle.text = string.Format(GameUI.Get().GetDicText(50058), cntday).ToString();
        // Slots past list.Count are hidden by zero scale. A list of 3 shows slots 0 to 2 and hides
        // 3 and 4, and items past the fifth are never shown.
        for (int i = 0; i < 5; i++)
        {
            if (i < list.Count)
            {
                m_BagItemList[i].Refresh(list[i]);
                m_BagItemList[i].transform.localScale = Vector3.one;
            }
            else
            {
                m_BagItemList[i].transform.localScale = Vector3.zero;
            }
        }

        // State 0 and any state other than 2 show the sprite and hide the claim button. State 2
        // hides the sprite by shifting it to x 100000 and shows the button instead.
        if (mState == 0)
        {
            m_sprState.transform.localPosition = mVDefaut;
            m_sprState.spriteName = "weidacheng";
            m_goLingQu.SetActive(false);
        }
        else if (mState == 2)
        {
            // spriteName is left unchanged here, since the sprite is off-screen.
            m_sprState.transform.localPosition = new Vector3(100000, mVDefaut.y, mVDefaut.z);
            m_goLingQu.SetActive(true);
        }
        else
        {
            m_sprState.transform.localPosition = mVDefaut;
            m_sprState.spriteName = "yilingqu";
            m_goLingQu.SetActive(false);
        }
    }

    void SendGetAward()
    {
        SendGetLianQianAwardMsg getAward = new SendGetLianQianAwardMsg();
        // The type is narrowed to byte, so only values 0 to 255 go through unchanged.
        getAward.m_Type = (byte)m_iType;
        getAward.Send();
    }
}
