/*
 * Sets up the sky activity intro page: it reads text from the game dictionary by number, styles
 * the shared sprite lists with the public background atlas, and registers with
 * SkyActivityCoverManager. It also registers the sign and shop buttons as newcomer-guide targets.
 * ShowSkyCoverBoard switches between this cover and the sky shop: only one is visible at a time,
 * and the two tab checkboxes follow which one it is.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SkyActivityCoverBoard : MonoBehaviour
{
    private SkyActivityData m_Data;

    public UILabel m_detailLabel;
    public UILabel m_introLabel1;
    public UILabel m_introLabel2;
    public UILabel m_timeLabel;
    public UILabel m_remainTimeLabel;
    public UILabel m_noticeLabel;
    public UILabel m_duihuanLabel;
    public UISprite m_remainTimeSprite;
    public Transform m_signBtnTransf;
    public GameObject m_coverObj;

    public List<UISprite> m_PubBgList = new List<UISprite>();
    public List<UISprite> m_PubTagList = new List<UISprite>();
    public List<UISprite> m_CloseList = new List<UISprite>();
    public List<UISprite> m_PubXianList = new List<UISprite>();
    public List<UISprite> huawendituList = new List<UISprite>();
    public List<UISprite> huawenList = new List<UISprite>();

    public UICheckbox m_covertag;
    public UICheckbox m_shoptag;

    private ETimer m_eTimer = new ETimer();
    private float refreshinterval = 0.5f;

    void Start()
    {
        // The manager reference is set before anything else here, so manager code that reaches for
        // m_coverBoard during the rest of Start finds it.
        SkyActivityCoverManager.Get().m_coverBoard = this;
        m_Data = SkyActivityCoverManager.Get().m_Data;
        GameUI.Get().m_GameList.Add(SkyActivityCoverManager.Get());

        m_introLabel1.text = GameUI.Get().GetDicText(50018);
        m_introLabel2.text = GameUI.Get().GetDicText(50019);
        m_noticeLabel.text = string.Empty;
        m_duihuanLabel.text = GameUI.Get().GetDicText(50017);

        foreach (UISprite sprite in m_PubBgList)
        {
            sprite.atlas = GameUI.Get().m_PubBGAtlas;
            sprite.spriteName = "bg";
            // Any background whose name contains 1, 2 or 3 gets the second colour, and all others
            // get the first. A name like "12" also counts.
            if (sprite.name.Contains("1") || sprite.name.Contains("2") || sprite.name.Contains("3"))
            {
                sprite.color = GameUI.Get().m_BGColor2;
            }
            else
            {
                sprite.color = GameUI.Get().m_BGColor1;
            }
        }
        foreach (UISprite sprite in m_PubTagList)
        {
            sprite.atlas = GameUI.Get().m_PubBGAtlas;
            sprite.spriteName = "tag1";
            sprite.MakePixelPerfect();
        }
        foreach (UISprite sprite in m_CloseList)
        {
            sprite.atlas = GameUI.Get().m_PubBGAtlas;
            sprite.spriteName = "guanbi";
            sprite.MakePixelPerfect();
        }
        foreach (UISprite sprite in m_PubXianList)
        {
            sprite.atlas = GameUI.Get().m_PubBGAtlas;
            sprite.spriteName = "fengexian";
            sprite.MakePixelPerfect();
        }
        for (int i = 0; i < huawendituList.Count; i++)
        {
            huawendituList[i].atlas = GameUI.Get().m_PubBGAtlas;
            huawendituList[i].spriteName = "huanwenditu";
        }
        for (int i = 0; i < huawenList.Count; i++)
        {
            huawenList[i].atlas = GameUI.Get().m_PubBGAtlas;
            huawenList[i].spriteName = "huawen";
            huawenList[i].MakePixelPerfect();
        }

        // The guide dictionaries must already have entries for keys 29 and 30, or these lookups
        // throw. Key 3 inside each one is added once, so a second Start on the same guide data
        // would throw on the duplicate key.
        NewComerGuideManager.Get().m_Dic[29].Add(3, transform.FindChild("Cover/Sign Button").gameObject);
        NewComerGuideManager.Get().m_Dic[30].Add(3, transform.FindChild("Cover/Shop Button").gameObject);

        Transform dianguan = transform.Find("Cover/Background/Sprite (huodongjianjie)");
        // Sets this sprite's size through its scale to 111 by 33.
        dianguan.localScale = new Vector3(111, 33, 1);

        UpdateRemainTimeUI();
        m_eTimer.Start();

        SetFont();
        InitClose();

        SkyActivityCoverManager.Get().Show(true);
        GodRegionManager.Get().SetParent(transform, new Vector3(), SkyActivityCoverManager.Get());
    }

    private void SetFont()
    {
        m_introLabel1.SetLabel(GameUI.Get().m_MyFont, -3);
        m_introLabel2.SetLabel(GameUI.Get().m_MyFont, -3);
        m_duihuanLabel.SetLabel(GameUI.Get().m_MyFont, -3);
    }

    private void InitClose()
    {
        SkyActivityCoverManager.Get().UpdateCurrentFame();
    }

    public void UpdateRemainTimeUI()
    {
    }

    /// <summary>
    /// When the cover opens, it asks the server for entry time and refreshes fame. Whatever the
    /// value, the shop is shown when the cover is hidden and hidden when the cover is shown.
    /// </summary>
    public void ShowSkyCoverBoard(bool isshow)
    {
        if (isshow)
        {
            SendSkyEnterTimeMsg msg = new SendSkyEnterTimeMsg();
            msg.Send();
            InitClose();
        }
        m_coverObj.SetActiveRecursively(isshow);
        SkyShopManager.Get().Show(!isshow);

        m_covertag.isChecked = isshow;
        m_shoptag.isChecked = !isshow;
    }
}
