/*
 * Drives the player's head panel. Start registers it with MusterManager, looks up each child
 * widget by path, applies the UI font, prepares ten buff slots in a shared list and shows the
 * manager. UpdateData fills gold, currency, level, HP and anger from the local player, and Reset
 * adds the VIP controls and head image. SetRoleHeadUI switches between the out-of-combat and
 * combat sub-panels. Several widgets are hidden by zero scale rather than by deactivation.
 */
using UnityEngine;

public class MusterBroad : MonoBehaviour 
{
    public void Reset()
    {
        // Uses widgets found in initPra, so Start must have run first.
        UpdateData();
        CheckVipBut();
        SetVipLv();
        m_musterList.guid = GameMain.m_sGameMain.m_Me.GetGUID();
        m_musterList.objname = GameMain.m_sGameMain.m_Me.GetName();
        // The head image ID is mapped to a sprite name by GetHeadImgName, and the sprite is then
        // resized to its native size.
        m_HeadImg.spriteName = GetHeadImgName(GameMain.m_sGameMain.m_Me.m_PlayerData.m_HeadImgID);
        m_HeadImg.MakePixelPerfect();
    }

    void Start()
    {
        MusterManager.Get().mbd = this;
        // initPra must run before the next lines, which read m_AngerBg and write through
        // m_sprBarrack.
        initPra();
        atlas = m_AngerBg.atlas;
		UIAnchor anchor = transform.GetComponent<UIAnchor>();
		anchor.uiCamera = GameUI.Get().m_UICamera;
        
        // This is a setter-only property; assigning it picks the barrack sprite.
        m_iBarrackId = GameMain.m_sGameMain.m_Me.GetBarrackId();
        MusterManager.Get().Show(true);
    }
    void SetLabel_font(UILabel lbl){
       lbl.SetLabel(GameUI.Get().m_MyFont);
    }
    void initPra()
    {
        m_objFeiZhanDouUI = transform.FindChild("feizhandou").gameObject;
        m_objZhanDouUI = transform.FindChild("zhandou").gameObject;
        m_lblMoney = transform.FindChild("feizhandou/Jinqian/Label").GetComponent<UILabel>();
        SetLabel_font(m_lblMoney);
        m_lblMoneyWan = transform.FindChild("feizhandou/Jinqian/Label(wan)").GetComponent<UILabel>();
        SetLabel_font(m_lblMoneyWan);
        m_lblYuanBao = transform.FindChild("feizhandou/Yuanbao/Label(num)").GetComponent<UILabel>();
        SetLabel_font(m_lblYuanBao);
        m_AttackPower = transform.FindChild("feizhandou/Zhandouli/Label").GetComponent<UILabel>(); 
        m_Name = transform.FindChild("Mustername").GetComponent<UILabel>();
        SetLabel_font(m_Name);
        m_Level = transform.FindChild("Level/Label").GetComponent<UILabel>(); 
        SetLabel_font(m_Level);
        m_HeadImg = transform.FindChild("head/Sprite(Head)").GetComponent<UISprite>();
        
        m_HP = transform.FindChild("zhandou/Slider (HP)").GetComponent<UISlider>();
        m_Anger = transform.FindChild("zhandou/Slider (Anger)").GetComponent<UISlider>();
        m_AngerBg = transform.FindChild("zhandou/Slider (Anger)/Background").GetComponent<UISprite>();
        m_AngerForeground = transform.FindChild("zhandou/Slider (Anger)/Foreground").GetComponent<UISprite>();
        m_lab_HP = transform.FindChild("zhandou/Label(HP)").GetComponent<UILabel>();
        SetLabel_font(m_lab_HP);
        m_lab_Anger = transform.FindChild("zhandou/Label(Anger)").GetComponent<UILabel>();
        SetLabel_font(m_lab_Anger);
        m_musterList = transform.FindChild("head").GetComponent<MusterListButton>();
        m_sprVip = transform.FindChild("feizhandou/vip/Button(vip)/Sprite (v1)").GetComponent<UISprite>();
        m_sprHeadBg2 = transform.FindChild("Sprite(bg1)").GetComponent<UISprite>();

        m_sprBarrack = transform.FindChild("Sprite (barrack)").GetComponent<UISprite>();
        m_sprBarrack.atlas = GameUI.Get().m_HeadsAtlas;

        m_goVip = transform.FindChild("feizhandou/vip").gameObject;
        m_goVipBut = transform.FindChild("feizhandou/vip/Button(vip)").gameObject;
        m_goKuaiSuChongzhi = transform.FindChild("feizhandou/xingdongli/Image Button").gameObject;
        
        // Adds a BuffItem to ten child sprites, hides each one and appends them to the static
        // BufferBroad list. The list therefore grows by ten for every instance started.
        for (int i = 0; i < 10; i++)
        {
            BuffItem b = transform.FindChild("Buf/Sprite(buf" + i + ")").gameObject.AddComponent<BuffItem>();
            b.gameObject.SetActiveRecursively(false);
            BufferBroad.m_MeBuffUIList.Add(b);
        }
    }
    
    
    public static string GetHeadImgName(int HeadImgID)
    {
        switch (HeadImgID)
        { 
            case -1:
                return "nanzhanshi";
            case -2:
                return "nanfashi";
            case -3:
                return "nvzhanshi";
            case -4:
                return "nvfashi";
        }
        // Any ID outside -1 to -4 falls back to the same sprite as -3.
        return "nvzhanshi";
    }
    public void SetRoleHeadUI(bool isShow)
    {
        if(isShow)
        {
            m_objFeiZhanDouUI.SetActiveRecursively(true);
            m_objZhanDouUI.SetActiveRecursively(false);
            m_sprHeadBg2.spriteName = "touxiangditu";
        }
        else
        {
            m_objFeiZhanDouUI.SetActiveRecursively(false);
            m_objZhanDouUI.SetActiveRecursively(true);
            m_sprHeadBg2.spriteName = "touxiangditu（zhandou）";
        }
    }
    public void UpdateTeamPower()
    {
        m_AttackPower.text = GeneralBroad.GetTeamPower().ToString();
    }
    public void UpdateData()
    {
        UpdateTeamPower();
        m_Name.text = GameMain.m_sGameMain.m_Me.m_PlayerData.m_Name.ToString();
        m_lblYuanBao.text = GameMain.m_sGameMain.m_Me.GetYuanBao()+string.Empty;
        // Below 10000 the amount is shown as is, and the suffix label is collapsed by zero scale.
        if (GameMain.m_sGameMain.m_Me.GetGold() < 10000)
        {
            m_lblMoney.text = "" + GameMain.m_sGameMain.m_Me.GetGold();
            m_lblMoneyWan.gameObject.transform.localScale = new Vector3(0, 0, 0);
        }
        else
        {
            // Integer division, so 123456 shows as 12.
            m_lblMoney.text = ""+ GameMain.m_sGameMain.m_Me.GetGold() / 10000;
            m_lblMoneyWan.gameObject.transform.localScale = new Vector3(24, 24, 1);
            m_lblMoneyWan.text = GameUI.Get().GetDicText(36011);
            // The suffix sits after the digits: two digits give x = 2*12 + 44 = 68.
            m_lblMoneyWan.gameObject.transform.localPosition = new Vector3((GameMain.m_sGameMain.m_Me.GetGold() / 10000 + "").Length * 12 + 44, -3, -3); 
        }       
        m_Level.text = "" + GameMain.m_sGameMain.m_Me.m_PlayerData.m_Level;        
        // Max(1, ...) keeps a zero maximum from dividing by zero; 30 of 120 gives 0.25.
        m_HP.sliderValue = (float)GameMain.m_sGameMain.m_Me.m_PlayerData.m_CurHp / (float)Mathf.Max(1, GameMain.m_sGameMain.m_Me.m_PlayerData.m_MaxHp);
        // Anger up to 100 fills the bar against a transparent background. Above 100 the background
        // turns opaque and the bar shows only the excess.
        if (GameMain.m_sGameMain.m_Me.m_PlayerData.m_CurAnger <= 100)
        {
            m_AngerBg.color = m_NotSeeColor;
            m_AngerForeground.spriteName = "yellow";
            m_Anger.sliderValue = (float)GameMain.m_sGameMain.m_Me.m_PlayerData.m_CurAnger / 100;            
        }
        else
        {           
            m_AngerBg.color = m_CanSeeColor;            
            m_AngerForeground.spriteName = "yellow2";
            // With 150 anger and a maximum of 200, the bar shows (150-100)/(200-100) = 0.5. A
            // maximum at or below 100 uses a divisor of 1.
            m_Anger.sliderValue = (float)(GameMain.m_sGameMain.m_Me.m_PlayerData.m_CurAnger - 100) / (float)Mathf.Max(1, (GameMain.m_sGameMain.m_Me.m_PlayerData.m_MaxAnger - 100));
        }
        m_lab_HP.text = GameMain.m_sGameMain.m_Me.m_PlayerData.m_CurHp + "/" + GameMain.m_sGameMain.m_Me.m_PlayerData.m_MaxHp;
        m_lab_Anger.text = GameMain.m_sGameMain.m_Me.m_PlayerData.m_CurAnger + "/" +  GameMain.m_sGameMain.m_Me.m_PlayerData.m_MaxAnger;
    }

    public void SetVipLv()
    {
        // The sprite name is "v" plus the VIP level, so level 3 gives v3.
        m_sprVip.spriteName = "v" + GameMain.m_sGameMain.m_Me.GetVipLv();
        m_sprVip.MakePixelPerfect();
    }

    public void SetPopupListActive(bool isshow)
    {
    }

    public void CheckVipBut()
    {
        // Shows or hides the VIP group and the recharge button by scale, depending on
        // ModuleCell.IsNeed(13).
        if(ModuleCell.IsNeed(13))
        {
            m_goVip.transform.localScale = Vector3.one;
            m_goKuaiSuChongzhi.transform.localScale = Vector3.one;
        }
        else
        {
            m_goVip.transform.localScale = Vector3.zero;
            m_goKuaiSuChongzhi.transform.localScale = Vector3.zero;
        }
    }

    public void CheckVip()
    {
        // Outside the offline battleground map type both buttons show; inside it they are scaled
        // to zero. The recharge button's scale is also written by CheckVipBut, so whichever runs
        // last decides it.
        if(GameMain.m_sGameMain.m_CurMapType != BP_MAP_TYPE.MAP_TYPE_OFFLINEBATTLEGROUND)
        {
            m_goVipBut.transform.localScale = Vector3.one;
            m_goKuaiSuChongzhi.transform.localScale = Vector3.one;
        }
        else
        {
            m_goVipBut.transform.localScale = Vector3.zero;
            m_goKuaiSuChongzhi.transform.localScale = Vector3.zero;
        }
    }

    public int m_iBarrackId
    {
        set
        {
            // Zero hides the icon through alpha, and 1 to 3 pick a sprite. Any other value clears
            // the sprite name but leaves alpha at 1.
            m_sprBarrack.alpha = (value == 0) ? 0 : 1;
            string spriteName = string.Empty;
            switch (value)
            {
                case 1:
                    spriteName = "ren";
                    break;
                case 2:
                    spriteName = "xian";
                    break;
                case 3:
                    spriteName = "yao";
                    break;
                default:
                    break;
            }

            m_sprBarrack.spriteName = spriteName;
        }
    }

    UILabel m_AttackPower;
    UILabel m_Name;
    UILabel m_Level;
    UISlider m_HP;
    UISlider m_Anger;
    UISprite m_AngerBg;
    UISprite m_AngerForeground;
    UILabel m_lab_HP;
    UILabel m_lab_Anger;
    UISprite m_sprVip;

    MusterListButton m_musterList;
	public UISprite m_HeadImg;
    public UIAtlas atlas;

    UISprite m_sprBarrack;

    UILabel m_lblMoney;
    UILabel m_lblMoneyWan;
    UILabel m_lblYuanBao;

    GameObject m_goVip;
    GameObject m_goKuaiSuChongzhi;
    GameObject m_goVipBut;

    GameObject m_objZhanDouUI;
    GameObject m_objFeiZhanDouUI;
    
    UISprite m_sprHeadBg2;

    Color m_CanSeeColor = Color.white;
    /// <summary>
    /// Fully transparent white, used for the anger background at 100 or less.
    /// </summary>
    Color m_NotSeeColor = new Color(1,1,1,0);
    /// <summary>
    /// Changes the name.
    /// </summary>
    public void ChangeName() {
      // Refreshes only the name label, unlike UpdateData.
      m_Name.text =  GameMain.m_sGameMain.m_Me.m_PlayerData.m_Name.ToString();
    }
}
