/*
 * Drives the train panel for either the player or a general. Start registers with NewTrainManager,
 * styles backgrounds, head image and button captions, registers guide targets, then asks the
 * manager to show. SetValue picks the head image and stars for the current target and resets the
 * view through SetUpNotVisible. SetUpNotVisible clears the shared NewTrainData, fills the old
 * attribute labels from player or general stats, and copies them into the new labels.
 * ShowTrainAttr then writes each attribute's change with an arrow and a summed value. Both refresh
 * the button captions from the train state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class NewTrainBroad : MonoBehaviour
{
	public UISprite head_Sprite;
	public UILabel m_potentialLabel;
	public UILabel m_danLabel;
	public UILabel m_descYBLabel;
	private NewTrainData m_newtrainData;

    /// <summary>
    /// Backgrounds re-skinned in Start; each one's color is chosen from its name.
    /// </summary>
    public List<UISprite> m_PubBgList = new List<UISprite>();
    public List<UILabel> oldLabels = new List<UILabel>();   //显示(原)金币生命,物攻,物防,灵力
	public List<UILabel> tempLabels = new List<UILabel>();  //显示再养成后属性增加(减少)的值
	public List<UILabel> newLabels = new List<UILabel>();   //显示(再)养成后金币生命,物攻,物防,灵力
	public List<UISprite> arrowSprites = new List<UISprite>();  //箭头
	
	
	// Use this for initialization
	void Start ()
	{
		NewTrainManager.Get().m_newtrainBroad = this;
		
		// This is the same data object the manager holds, so changes made on either side are seen
		// by the other.
		m_newtrainData = NewTrainManager.Get().m_newtrainData;
		
		GameUI.Get().m_GameList.Add(NewTrainManager.Get());
        
		foreach (UISprite sp in m_PubBgList)
        {
            sp.atlas = GameUI.Get().m_PubBGAtlas;
            sp.spriteName = "bg";
            // Any name containing the digit 1, 2 or 3 gets m_BGColor2; for example "bg12" and
            // "bg3" both do. All other names get m_BGColor1.
            if (sp.name.Contains("1") || sp.name.Contains("2") || sp.name.Contains("3"))
            {
                sp.color = GameUI.Get().m_BGColor2;
            }
            else
            {
                sp.color = GameUI.Get().m_BGColor1;
            }
        }

        head_Sprite.atlas = GameUI.Get().m_HeadsAtlas;
        head_Sprite.spriteName = string.Empty;
        // Only z changes, to -2; x and y are kept.
        head_Sprite.transform.localPosition = new Vector3(head_Sprite.transform.localPosition.x, head_Sprite.transform.localPosition.y, -2);		
        // The cost moneytrainybcost is inserted into the placeholder of text 10275.
        m_descYBLabel.text = string.Format(GameUI.Get().GetDicText(10275), m_newtrainData.moneytrainybcost);

        transform.FindChild("Background/Tip Label").GetComponent<UILabel>().text = GameUI.Get().GetDicText(10637);
        transform.FindChild("Checkbox1/Label").GetComponent<UILabel>().text = GameUI.Get().GetDicText(10636);
        SetFont();

        // Registers the same Affirm Button under keys 4 and 5 of guide entry 32.
        NewComerGuideManager.Get().m_Dic[32].Add(4,transform.FindChild("Affirm Button").gameObject);
        NewComerGuideManager.Get().m_Dic[32].Add(5,transform.FindChild("Affirm Button").gameObject);
        Transform trans = transform.FindChild("Affirm Button/Sprite (querenpeiyang)");
        // The zero scale hides the image captions of both buttons. The labels created below with
        // text ids 50081 and 50085 stand in for them.
        trans.localScale = Vector3.zero;

        trans = transform.FindChild("Giveup Button/Sprite (fangqipeiyang)");
        trans.localScale = Vector3.zero;
        m_lblpeiyang = MainManager.Get().CretaLabel("peiyang", 0, 0, transform.FindChild("Affirm Button").gameObject, 50081, 24);
        m_lblfanhui = MainManager.Get().CretaLabel("fanhui", 0, 0, transform.FindChild("Giveup Button").gameObject, 50085, 24);
		
        NewTrainManager.Get().Show(true);
	}
    /// <summary>
    /// Both are set in Start, so UpdateButtonChar, and everything that calls it, needs Start to
    /// have run first.
    /// </summary>
    UILabel m_lblfanhui;
    UILabel m_lblpeiyang;

    private void SetFont()
    {
        // Sends SetLabel to every component on this object and its children. DontRequireReceiver
        // keeps objects without that method from raising errors.
        this.gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
    }

	//根据是不是自己的信息设置相应的图片及自身属性
    public void SetValue()
    {
        // Type 0 uses the player's own head image and the one-argument SetStar call. Any other
        // type reads the "icon" column of general_main for curDestId.
        if (m_newtrainData.curDestType == 0)
        {
            head_Sprite.spriteName = MusterBroad.GetHeadImgName(GameMain.m_sGameMain.m_Me.m_PlayerData.m_HeadImgID);
            GeneralItem.SetStar(-1,-1,head_Sprite.transform.parent);
        }
        else
        {
            head_Sprite.spriteName = TableManager.Get().GetTableFrom("general_main").GetIniData(m_newtrainData.curDestId.ToString(), "icon");
            GeneralItem.SetStar(-1,m_newtrainData.curDestId,-1,head_Sprite.transform.parent);
        }
		
        SetUpNotVisible();
    }
	
	//显示养成后的各项属性
    public void ShowTrainAttr()
    {
        string addstr = string.Empty;
        // Runs over indexes 0 to 3 (HP to ROAR), so trainAddData and all four lists need at least
        // four entries.
        for (int i = 0; i < (int)AttrType.ROAR + 1; i++)
        {
            // A positive change shows its value with the "shangjiatou" arrow; for example, +15
            // shows "15". A negative change shows its absolute value with "xiajiantou"; for
            // example, -8 shows "8". Zero shows empty text and makes the arrow clear instead of
            // hiding it.
            if (m_newtrainData.trainAddData[i] > 0)
            {
                addstr = m_newtrainData.trainAddData[i].ToString();
                arrowSprites[i].spriteName = "shangjiatou";
				arrowSprites[i].color = Color.white;
            }
            else if (m_newtrainData.trainAddData[i] == 0)
            {
                addstr = string.Empty;
				arrowSprites[i].color = Color.clear;
            }
            else
            {
                addstr = (-m_newtrainData.trainAddData[i]).ToString();
                arrowSprites[i].spriteName = "xiajiantou";
				arrowSprites[i].color = Color.white;
            }
            tempLabels[i].text = addstr;
        }
        for (int i = 0; i < (int)AttrType.ROAR + 1; i++)
        {
            // The new value is parsed back from the old label text, so old labels must hold plain
            // integers or Convert.ToInt32 throws. For example, old "120" with a change of -8 gives
            // "112".
            newLabels[i].text = (System.Convert.ToInt32(oldLabels[i].text) + m_newtrainData.trainAddData[i]).ToString();
        }		
        UpdateButtonChar();
    }
	
	//将显示调为效果还没出来的样子
    public void SetUpNotVisible()
    {
        // The shared train data is cleared before the labels are rebuilt from current stats.
        m_newtrainData.Clear();
        GeneralManager.Get().m_Broad.UpdateItemData();
        // curDestId -1 reads the player's own stats. Any other id is looked up in m_GeneralDic and
        // must be present there.
        if (m_newtrainData.curDestId == -1)
        {
            oldLabels[(int)AttrType.HP].text = GameMain.m_sGameMain.m_Me.m_PlayerData.m_MaxHp.ToString();
            oldLabels[(int)AttrType.ATTACK].text = GameMain.m_sGameMain.m_Me.m_PlayerData.m_PhyAttack.ToString();
            oldLabels[(int)AttrType.DEFENSE].text = GameMain.m_sGameMain.m_Me.m_PlayerData.m_PhyDefense.ToString();
            oldLabels[(int)AttrType.ROAR].text = GameMain.m_sGameMain.m_Me.m_PlayerData.m_Roar.ToString();
        }
        else
        {
            oldLabels[(int)AttrType.HP].text = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[m_newtrainData.curDestId].m_iMaxHp.ToString();
            oldLabels[(int)AttrType.ATTACK].text = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[m_newtrainData.curDestId].m_iAttack.ToString();
            oldLabels[(int)AttrType.DEFENSE].text = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[m_newtrainData.curDestId].m_iDefense.ToString();
            oldLabels[(int)AttrType.ROAR].text = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[m_newtrainData.curDestId].m_iRoar.ToString();
        }
        // New labels mirror the old ones, and changes and arrows are blanked, so nothing shows as
        // changed until ShowTrainAttr runs.
        for (int i = 0; i < (int)AttrType.ROAR + 1; i++)
        {
            newLabels[i].text = oldLabels[i].text;
            tempLabels[i].text = string.Empty;
			arrowSprites[i].color = Color.clear;
        }

        UpdatePotentialLabel();
        UpdateDanLabel();
        UpdateButtonChar();
    }
	
	
	//更新潜力值
    public void UpdatePotentialLabel()
    {
        m_potentialLabel.text = m_newtrainData.curDestPotential.ToString();
    }

	//更新粉尘数量
    public void UpdateDanLabel()
    {
        // Shows how many items with id itemid are in the bag.
        m_danLabel.text = BagManager.Get().GetTypeItemCountInBag(m_newtrainData.itemid).ToString();
    }
	
	private void UpdateButtonChar()
	{
		// The NotTrain state shows captions 50081 and 50085; any other state shows 50087 and
		// 50088.
		if(m_newtrainData.newTrainState == eNewTrainState.NewTrainState_NotTrain)
		{
			m_lblpeiyang.text = GameUI.Get().GetDicText(50081);
			m_lblfanhui.text = GameUI.Get().GetDicText(50085);
		}
		else
		{
			m_lblpeiyang.text = GameUI.Get().GetDicText(50087);
			m_lblfanhui.text = GameUI.Get().GetDicText(50088);			
		}
	}

    /// <summary>
    /// These values double as indexes into the four label lists and into trainAddData.
    /// </summary>
    private enum AttrType
    {
        HP = 0,
        ATTACK = 1,
		DEFENSE = 2,
		ROAR = 3
    }
}
