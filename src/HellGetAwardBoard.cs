/*
 * Shows the hell-ranking reward for whichever layer the player may claim, and lets the player send
 * the claim request. Awake binds widgets and loads the two ranking tables, and Start runs Reset.
 * SetGetAwardButtonState reads HellHonourManager's claim flags and levels and passes the chosen
 * layer and rank to SetAward. SetAward splits that table row into item slots through SetItem.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HellGetAwardBoard : MonoBehaviour
{
    private Table m_TableAward1;
    private Table m_TableAward2;

    public List<UISprite> m_PubList = new List<UISprite>();

    private List<BagItemBroad> m_AwardList = new List<BagItemBroad>();

    private UISprite m_sprGetAwardBGSpr;
    private UILabel m_lblGetAwardBGLbl;
    private BoxCollider m_butGetAwardCollider;

    public HellGetAwardBoard() { }

    void Awake()
    {
        // Registers with the manager during Awake, before Start runs Reset.
        HellGetAwardManager.Get().m_Broad = this;

        gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
        gameObject.BroadcastMessage("SetLabelSize", 24);

        foreach (var item in m_PubList)
        {
            item.atlas = GameUI.Get().m_PubBGAtlas;
        }
        // m_PubList must hold at least two sprites, or these lines throw
        // ArgumentOutOfRangeException.
        m_PubList[0].color = GameUI.Get().m_BGColor1;
        m_PubList[1].color = GameUI.Get().m_BGColor2;

        // Layer one uses difupaiming and layer two uses difupaimingstate2; SetAward picks between
        // them.
        m_TableAward1 = TableManager.Get().GetTableFrom("difupaiming");
        m_TableAward2 = TableManager.Get().GetTableFrom("difupaimingstate2");

        // 奖品
        for (int i = 0; i < 4; i++)
        {
            BagItemBroad item = this.transform.FindChild("Award/item" + i).GetComponent<BagItemBroad>();
            m_AwardList.Add(item);
        }
        
        UILabel lable = this.transform.FindChild("Label(tip)").GetComponent<UILabel>();
        lable.text = GameUI.Get().GetDicText(50031);
        lable = this.transform.FindChild("Label(tip2)").GetComponent<UILabel>();
        lable.text = GameUI.Get().GetDicText(50032);
        lable = this.transform.FindChild("Button(GetAward)/Label").GetComponent<UILabel>();
        lable.text = GameUI.Get().GetDicText(50131);

        m_sprGetAwardBGSpr = this.transform.FindChild("Button(GetAward)" + "/" + "Background").GetComponent<UISprite>();
        m_lblGetAwardBGLbl = this.transform.FindChild("Button(GetAward)" + "/" + "Label").GetComponent<UILabel>();
        m_butGetAwardCollider = m_sprGetAwardBGSpr.transform.parent.GetComponent<BoxCollider>();
    }

    void Start()
    {
        Reset();
    }

    public void Reset()
    {
        SetGetAwardButtonState();
    }

    void Update()
    {
    	
    }

    public void SetGetAwardButtonState()
    {
        // Layer one is checked before layer two, so when both layers can claim, the layer-one
        // reward is shown.
        if (HellHonourManager.Get().m_IsCanGetReward[0])
        {
            m_sprGetAwardBGSpr.color = Color.white;
            m_lblGetAwardBGLbl.color = new Color(0.98f, 0.83f, 0.58f, 1f);
            m_butGetAwardCollider.enabled = true;
            int level = HellHonourManager.Get().m_HonourLevel[0];
            SetAward(HellHonourSceneType.HellOneLayer, level);
        }
        else if (HellHonourManager.Get().m_IsCanGetReward[1])
        {
            m_sprGetAwardBGSpr.color = Color.white;
            m_lblGetAwardBGLbl.color = new Color(0.98f, 0.83f, 0.58f, 1f);
            m_butGetAwardCollider.enabled = true;
            int level = HellHonourManager.Get().m_HonourLevel[1];
            SetAward(HellHonourSceneType.HellSecondLayer, level);
        }
        else
        {
            // When neither layer can claim, the button's collider is disabled and the button is
            // greyed, and layer one's rank-0 row is shown with zero counts.
            m_butGetAwardCollider.enabled = false;
            m_sprGetAwardBGSpr.color = Color.gray;
            m_lblGetAwardBGLbl.color = Color.gray * 0.5f;

            SetAward(HellHonourSceneType.HellOneLayer, 0);
        }
    }

    void SetAward(HellHonourSceneType type, int rank)
    {
        // Any type other than HellOneLayer reads the second table.
        Table tableAward = ( type == HellHonourSceneType.HellOneLayer ) ? m_TableAward1 : m_TableAward2;

        int tableRow = 0;

        int expNum = System.Convert.ToInt32(tableAward.GetIniData("" + rank, "exp"));
        string tableCol = tableAward.GetIniData(rank.ToString(), "award3");

        // award3 is a ';'-separated run of id, count pairs; an odd trailing value is ignored
        // because the loop runs Length / 2 times.
        string[] rewardArray = tableCol.Split(new char[] { ';' });
        ArrayList itemIDTmp = new ArrayList();
        ArrayList itemCountTmp = new ArrayList();
        for (int i = 0; i < rewardArray.Length / 2; i++)
        {
            int id = System.Convert.ToInt32(rewardArray[i * 2]);
            int count = System.Convert.ToInt32(rewardArray[i * 2 + 1]);

            itemIDTmp.Add(id);
            itemCountTmp.Add(count);
        }
        // Slots 0-2 take the first three pairs, so the row needs at least three pairs; slot 3 is
        // item 2300001 with the row's exp value as its count. Rank 0 or below shows the same items
        // with every count set to 0.
        if (rank > 0)
        {
            for (int i = 0; i < 3; i++)
            {
                SetItem(i, (int)itemIDTmp[i], (int)itemCountTmp[i]);
            }
            SetItem(3, 2300001, expNum);
        }
        else
        {
            for (int i = 0; i < 3; i++)
            {
                SetItem(i, (int)itemIDTmp[i], 0);
            }
            SetItem(3, 2300001, 0);
        }
    }

    void SetItem(int index, int id, int count)
    {
        // The count is written onto the item returned by GetItem before the slot refreshes, and
        // the slot is then unhidden.
        Item item = Item.GetItem(id, 0);
        item.attribute_normal.count = System.Convert.ToInt32(count);
        m_AwardList[index].Refresh(item);
        m_AwardList[index].transform.localScale = Vector3.one;
    }

    void Close()
    {
        HellGetAwardManager.Get().Show(false);
    }

    void GetAward()
    {
        // Sends the reward-claim request; the board's button state is not changed here.
        SeRecvNM_GET_HELL_RANKING_REWARD resceive = new SeRecvNM_GET_HELL_RANKING_REWARD();
        resceive.Send();
    }
}
