/*
 * Shows a seven-day award board from the accumulateaward table. A day is picked through the
 * OnCheck handlers, and SetAward fills four award slots from that day's row. The claim button
 * shows only while the day's bit in LeiJiLoginManager.m_iFlag is clear. GetAward sends the chosen
 * day in a SendLeiJiLoginGetAwardMsg, and SetTime shows m_iLastDate against the
 * huodongchixushijian global value. Start calls Reset, which selects day one.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LeiJiLoginBoard : MonoBehaviour
{
    private UICheckbox m_check;

    private UnityEngine.GameObject m_goGetAward;

    private UILabel m_lblTime;

    private UILabel m_lblTitle;

    private Table m_Table;

    private UISlider m_Slider;

    public List<UISprite> m_PubList = new List<UISprite>();

    private List<BagItemBroad> m_AwardList = new List<BagItemBroad>();

    /// <summary>
    /// Day whose awards are shown; Refresh and GetAward both use it.
    /// </summary>
    private EM_DAY m_CurSelDay = EM_DAY.DAY_ONE;

    private void Awake()
    {
        LeiJiLoginManager.Get().m_board = this;
        GameUI.Get().m_GameList.Add(LeiJiLoginManager.Get());
        base.gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
        this.m_Table = TableManager.Get().GetTableFrom("accumulateaward");
        foreach (UISprite sprite in this.m_PubList)
        {
            sprite.atlas = GameUI.Get().m_PubBGAtlas;
        }
        // m_PubList needs at least two sprites, which take the two GameUI background colors.
        this.m_PubList[0].color = GameUI.Get().m_BGColor1;
        this.m_PubList[1].color = GameUI.Get().m_BGColor2;
        // Award slots item0 to item3 map to the table columns AwardItem1 to AwardItem4.
        for (int i = 0; i < 4; i++)
        {
            BagItemBroad component = base.transform.FindChild("Award/item" + i).GetComponent<BagItemBroad>();
            this.m_AwardList.Add(component);
        }
        // Only day0's checkbox is kept, because Reset checks it to select day one.
        this.m_check = base.transform.FindChild("Days/day0").GetComponent<UICheckbox>();
        this.m_goGetAward = base.transform.FindChild("Button(lingqu)").gameObject;
        for (int j = 0; j < 7; j++)
        {
            UILabel label2 = base.transform.FindChild("Days/day" + j + "/Label").GetComponent<UILabel>();
            label2.text = GameUI.Get().GetDicText(0x3141 + j);
        }
        UILabel labelColor = base.transform.FindChild("Button(lingqu)/Label").GetComponent<UILabel>();
        labelColor.text = GameUI.Get().GetDicText(0x3148);
        MainManager.Get().SetBlackSide(labelColor);
        this.m_lblTitle = base.transform.FindChild("Label(Tishi)").GetComponent<UILabel>();
        this.m_lblTitle.text = GameUI.Get().GetDicText(0x3140);
        this.m_Slider = base.transform.FindChild("Progress Bar").GetComponent<UISlider>();
        this.m_lblTime = this.m_Slider.GetComponentInChildren<UILabel>();
    }

    private void GetAward()
    {
        // The enum value, 1 to 7, is sent as a byte.
        new SendLeiJiLoginGetAwardMsg { m_Day = (byte) this.m_CurSelDay }.Send();
    }

    /// <summary>
    /// Each OnCheckN selects day N only when its box turns on; a call with false is ignored, so
    /// unchecking never changes the day.
    /// </summary>
    private void OnCheck1(bool active)
    {
        if (active)
        {
            this.SetAward(EM_DAY.DAY_ONE);
        }
    }

    private void OnCheck2(bool active)
    {
        if (active)
        {
            this.SetAward(EM_DAY.DAY_TWO);
        }
    }

    private void OnCheck3(bool active)
    {
        if (active)
        {
            this.SetAward(EM_DAY.DAY_THREE);
        }
    }

    private void OnCheck4(bool active)
    {
        if (active)
        {
            this.SetAward(EM_DAY.DAY_FOUR);
        }
    }

    private void OnCheck5(bool active)
    {
        if (active)
        {
            this.SetAward(EM_DAY.DAY_FIVE);
        }
    }

    private void OnCheck6(bool active)
    {
        if (active)
        {
            this.SetAward(EM_DAY.DAY_SIX);
        }
    }

    private void OnCheck7(bool active)
    {
        if (active)
        {
            this.SetAward(EM_DAY.DAY_SEVEN);
        }
    }

    /// <summary>
    /// Redraws the current day's slots and claim button from the current m_iFlag.
    /// </summary>
    public void Refresh()
    {
        this.SetAward(this.m_CurSelDay);
    }

    public void Reset()
    {
        this.m_check.isChecked = true;
        this.SetAward(EM_DAY.DAY_ONE);
        this.SetTime();
    }

    public void SetTime()
    {
        int num = Convert.ToInt32(GameUI.Get().GetGlobalText("huodongchixushijian"));
        int dayIndex = LeiJiLoginManager.Get().m_iLastDate;
        // Mathf.Max keeps the divisor at least 1, so a zero value can't divide by zero; with 3 of
        // 7 days the slider reads about 0.43.
        this.m_Slider.sliderValue = ((float) dayIndex) / ((float) Mathf.Max(1, num));
        this.m_lblTime.text = string.Format(GameUI.Get().GetDicText(0x313f), dayIndex);
        this.m_lblTitle.text = string.Format(GameUI.Get().GetDicText(0x9c45), dayIndex) + GameUI.Get().GetDicText(0x3140);
    }

    /// <summary>
    /// Does nothing until the table is loaded. The row key is the day number, so day 3 reads
    /// AwardItem1 to AwardItem4 and AwardNum1 to AwardNum4 from row 3.
    /// </summary>
    private void SetAward(EM_DAY day)
    {
        if (this.m_Table != null)
        {
            this.m_CurSelDay = day;
            for (int index = 1; index < 5; index++)
            {
                int num2 = Convert.ToInt32(this.m_Table.GetIniData(((int) day) + string.Empty, "AwardItem" + index));
                Item item = Item.GetItem(num2, 0);
                item.attribute_normal.count = Convert.ToInt32(this.m_Table.GetIniData(((int) day) + string.Empty, "AwardNum" + index));
                item.m_bIsPartnerSoul = true;
                this.m_AwardList[index - 1].Refresh(item);
                this.m_AwardList[index - 1].transform.localScale = Vector3.one;
            }
            int m_iFlag = LeiJiLoginManager.Get().m_iFlag;
            // Day d tests bit d - 1, so day 3 masks with 1 << 2 = 4. A clear bit shows the claim
            // button and a set bit hides it.
            int num4 = m_iFlag & (((int) 1) << (day - EM_DAY.DAY_ONE));
            if (num4 == 0)
            {
                this.m_goGetAward.SetActiveRecursively(true);
            }
            else
            {
                this.m_goGetAward.SetActiveRecursively(false);
            }
        }
    }

    private void Close()
    {
        LeiJiLoginManager.Get().Show(false);
    }

    private void Start()
    {
        this.Reset();
    }

    private void Update()
    {
    }

    /// <summary>
    /// Values start at 1, so they serve directly as table row keys and, after subtracting DAY_ONE,
    /// as bit offsets.
    /// </summary>
    private enum EM_DAY
    {
        DAY_ONE = 1,
        DAY_TWO = 2,
        DAY_THREE = 3,
        DAY_FOUR = 4,
        DAY_FIVE = 5,
        DAY_SIX = 6,
        DAY_SEVEN = 7
    }
}
