/*
 * Runs the helper-partner selection panel. Start registers the board with HelpfulPartnerManager,
 * styles the backgrounds, tags and fonts, and clones the first row template until there are
 * m_defaultSpcCount rows. It then calls Show(true). ShowHelpfulPartnerList fills the rows from the
 * manager's helper list and hides any extra rows, and MoveClickSprite places the highlight beside
 * the clicked partner.
 */
using UnityEngine;
using StepData;

public class HelpfulPartnerBoard : MonoBehaviour {

    public UISprite m_clickSprite;
    public GameObject m_clickSpriteObj;
    public UILabel m_tipsLabel;
    public Transform dragTransf;

    public System.Collections.Generic.List<UISprite> m_PubBgList = new System.Collections.Generic.List<UISprite>();    
    public System.Collections.Generic.List<UISprite> m_PubTagList = new System.Collections.Generic.List<UISprite>();    
    public System.Collections.Generic.List<SingleHelpfulSpc> m_singleHelpfulSpcList = new System.Collections.Generic.List<SingleHelpfulSpc>();
	// Use this for initialization
	void Start () {
        HelpfulPartnerManager.Get().m_Board = this;
        GameUI.Get().m_GameList.Add(HelpfulPartnerManager.Get());
        //背景图片初始化
        foreach (UISprite tmp in m_PubBgList)
        {
            tmp.atlas = GameUI.Get().m_PubBGAtlas;
            tmp.spriteName = "bg";
            // A substring test, so any background whose name contains 1, 2 or 3 anywhere gets
            // colour 2.
            if (tmp.name.Contains("1") || tmp.name.Contains("2") || tmp.name.Contains("3"))
            {
                tmp.color = GameUI.Get().m_BGColor2;
            }
            else
            {
                tmp.color = GameUI.Get().m_BGColor1;
            }
        }
        //背景标签初始化
        foreach (UISprite tmp in m_PubTagList)
        {
            tmp.atlas = GameUI.Get().m_PubBGAtlas;
            tmp.spriteName = "tag1";
            tmp.MakePixelPerfect();
        }
        //字体初始化
        SetFont();

        //根据面板数据设置列表数量
        for (int i = 0; i < HelpfulPartnerManager.Get().m_Data.m_defaultSpcCount - 1; i++)
        {
            GameObject obj = Instantiate(m_singleHelpfulSpcList[0].gameObject) as GameObject;
            obj.transform.parent = m_singleHelpfulSpcList[0].transform.parent;
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = new Vector3(0, (i+1) * -141, 0) + m_singleHelpfulSpcList[0].transform.localPosition;
            m_singleHelpfulSpcList.Add(obj.GetComponent<SingleHelpfulSpc>());
        }

        m_tipsLabel.text = GameUI.Get().GetDicText(10666);

        m_clickSprite.atlas = RechargeManager.Get().GetRechargeAniAtlas();
        Transform tf = transform.FindChild("Start Button/Sprite (queding)");
        tf.localScale = Vector3.zero;
        MainManager.Get().CretaLabel("queding", 0, 0, transform.FindChild("Start Button").gameObject, 50132, 24);
        HelpfulPartnerManager.Get().Show(true);
	}

    void SetFont()
    {
        gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.RequireReceiver);
        gameObject.BroadcastMessage("SetLabelSize", 22, SendMessageOptions.RequireReceiver);
    }

    public void ShowHelpfulPartnerList()
    {
        // Resets the scroll position and hides the highlight until a partner is clicked.
        dragTransf.transform.localPosition = new Vector3(0, 5.782f, 0);
        m_clickSpriteObj.transform.localScale = Vector3.zero;

        System.Collections.Generic.List<HelpfulSpc> list = HelpfulPartnerManager.Get().m_Data.m_helpfulspclist;
        for (int i = 0; i < m_singleHelpfulSpcList.Count; i++)
        {
            // True while i is below list.Count; rows with no matching helper are deactivated.
            if (list.Count - 1 >= i)
            {
                m_singleHelpfulSpcList[i].ShowSpcPartners(list[i]);
            }
            else
            {
                m_singleHelpfulSpcList[i].gameObject.SetActiveRecursively(false);
            }
        }
    }

    public void MoveClickSprite(Transform clickPartner)
    {
        m_clickSpriteObj.SetActiveRecursively(true);
        // Reparenting lets the fixed offset be applied in the partner's own local space, placing
        // the highlight 50 units to its left.
        m_clickSpriteObj.transform.parent = clickPartner.parent;
        m_clickSpriteObj.transform.localPosition = clickPartner.localPosition + new Vector3(-50, 0 , -1.5f);
        m_clickSpriteObj.transform.localScale = new Vector3(1.7f, 2.1f, 1);
    }
}
