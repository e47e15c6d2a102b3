/*
 * Drives a two-button popup with an optional recharge animation on the left button. Start caches
 * the labels and objects, makes itself Popbox2Manager's m_broad, applies the font and background
 * colors, attaches the animation object, and shows the manager. Sets clears the popup, loads a
 * Deploy, and either applies the animation flag at once or defers it through TickLoad until the
 * object exists. Update writes the inherited countdown into one of two labels, chosen by
 * m_eTimeDir. Each button closes the popup and passes the checkbox state to its own callback, and
 * the end of the timer only closes it.
 */
using System;
using UnityEngine;
public class Popbox2Broad : PopboxBase
{
    UILabel m_lblTitle;
    UILabel m_lblCenterNotice;
    UILabel m_lblLeftNotice;
    UILabel m_lblButton1Text;
    UILabel m_lblButton2Text;
    UILabel m_lblTimeText;

    GameObject m_goShowIsNotNotice;
    GameObject m_goBut1;
    GameObject m_goBut2;
    UISprite m_sprButbg1;
    UISprite m_sprButbg2;
    GameObject m_goChongZhiAnimaition;
    bool m_bIsNeedTime;

    string str = string.Empty;
    /// <summary>
    /// Selects where Update writes the countdown: DIR_DOWN sends it to the left notice, and any
    /// other value sends it to the time label.
    /// </summary>
    EMTIMEDIR m_eTimeDir = EMTIMEDIR.DIR_DOWN;
    public System.Collections.Generic.List<UISprite> m_PubList = new System.Collections.Generic.List<UISprite>();
    // Use this for initialization
    void Start()
    {
        GameUI.Get().m_GameList.Add(Popbox2Manager.Get());
        m_lblTitle = transform.FindChild("Label(title)").GetComponent<UILabel>();
        m_lblLeftNotice = transform.FindChild("Label(noticeleft)").GetComponent<UILabel>();
        m_lblCenterNotice = transform.FindChild("Label(noticeCenter)").GetComponent<UILabel>();
        m_lblButton1Text = transform.FindChild("Button(leftOk)/Label").GetComponent<UILabel>();
        m_lblButton2Text = transform.FindChild("Button(cancel)/Label").GetComponent<UILabel>();
        MainManager.Get().SetBlackSide(m_lblButton1Text);
        MainManager.Get().SetBlackSide(m_lblButton2Text);
        m_lblTimeText = transform.FindChild("Label(down)").GetComponent<UILabel>();
        m_goShowIsNotNotice = transform.FindChild("NotNotice").gameObject;
        m_goBut1 = transform.FindChild("Button(leftOk)").gameObject;
        m_sprButbg1 = transform.FindChild("Button(leftOk)/Background").GetComponent<UISprite>();
        m_goBut2 = transform.FindChild("Button(cancel)").gameObject;
        m_sprButbg2 = transform.FindChild("Button(cancel)/Background").GetComponent<UISprite>();
        GameUI.Get().m_GameList.Add(Popbox2Manager.Get());
        Popbox2Manager.Get().m_broad = this;
        gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
        foreach (UISprite s in m_PubList)
        {
            s.atlas = GameUI.Get().m_PubBGAtlas;
        }
        m_PubList[0].color = GameUI.Get().m_BGColor1;
        for (int i = 1; i < 3; i++)
        {
            m_PubList[i].color = GameUI.Get().m_BGColor2;
        }
        // The animation object is attached to the left OK button here; Sets creates it again only
        // if this field is still null.
        m_goChongZhiAnimaition =RechargeManager.Get().AddRechargeAniObj(m_goBut1.transform, true, true);
        Popbox2Manager.Get().Show(true);

    }

    

    // Update is called once per frame
    void Update()
    {
        Tick();
        if (m_bIsNeedTime && m_TimeSpan >= 0)
        {
            if (m_eTimeDir == EMTIMEDIR.DIR_DOWN)
            {
                // Example: m_TimeSpan 30 and str " left" give "[00ffff]30", dictionary text 24038,
                // "[-]", then " left"; the bracket tags color only the count. This overwrites the
                // left notice that Sets wrote.
                m_lblLeftNotice.text = "[00ffff]" + m_TimeSpan + GameUI.Get().GetDicText(24038) + "[-]" + str;
            }
            else
            {
                m_lblTimeText.text = str + m_TimeSpan + GameUI.Get().GetDicText(24038);
            }
        }
    }

    public override void Sets( Deploy deploy)
    {
        if (deploy == null) { return; }
        Clear();
        if (deploy.m_bIsShowNotNotice)
        {
           // Here NotNotice is hidden by scaling it to zero, not by moving it.
           m_goShowIsNotNotice.transform.localScale = Vector3.one;
        }
        else
        {
            m_goShowIsNotNotice.transform.localScale = Vector3.zero;
        }
        ForbidOtherOperate(deploy.m_bIsFoibidOtherOperate);
        m_bIsNeedTime = deploy.m_bIsNeedTime;
        m_eTimeDir = deploy.m_eTimeDir;
        // The timer starts only for a positive span; m_bIsNeedTime and the direction are stored
        // either way.
        if (deploy.m_bIsNeedTime && deploy.m_iTimeSpan>0)
        {
            TimeStart(deploy.m_iTimeSpan);
        }
        
        m_Func1 = deploy.m_Function1;
        m_Func2 = deploy.m_Function2;
        str = deploy.m_sTimeOtheText;
        m_lblTitle.text = deploy.m_sTitle;
        m_lblCenterNotice.text = deploy.m_sCenterNotice;
        m_lblButton1Text.text = deploy.m_sButText1;
        m_lblButton2Text.text = deploy.m_sButText2;
        m_lblLeftNotice.text = deploy.m_sLeftNotice;
       
        // If the animation object is still missing, it is created and a LoadCommond gets TickLoad
        // with the wanted flag, so the flag is applied once TickLoad finds the object. Otherwise
        // the flag is applied at once.
        if (m_goChongZhiAnimaition == null)
        {
            m_goChongZhiAnimaition = RechargeManager.Get().AddRechargeAniObj(m_goBut1.transform, true, true);
            new LoadCommond(TickLoad, deploy.m_bChongZhiAnimation);
        }
        else
        {
            SetChongZhiAnimation(deploy.m_bChongZhiAnimation);
        }
    }

    /// <summary>
    /// Returns false while the animation object is null. Once the object exists, it applies the
    /// flag and returns true. The argument must be a boxed bool, or the cast throws.
    /// </summary>
    bool TickLoad(System.Object isShouChong)
    {
        if (m_goChongZhiAnimaition == null)
        {
            return false;
        }
        SetChongZhiAnimation((bool)isShouChong);
        return true;
    }

    void SetChongZhiAnimation(bool isShouChong)
    {
            // The object is activated first and then shown or hidden through its scale, one or
            // zero.
            m_goChongZhiAnimaition.SetActiveRecursively(true);
            if (isShouChong)
            {
                m_goChongZhiAnimaition.transform.localScale = Vector3.one;
            }
            else
            {
                m_goChongZhiAnimaition.transform.localScale = Vector3.zero;
            }
    }

    public override void Clear()
    {
        base.Clear();
        m_lblTitle.text = string.Empty;
        m_lblCenterNotice.text = string.Empty;
        m_lblLeftNotice.text = string.Empty;
        m_lblButton1Text.text = string.Empty;
        m_lblButton2Text.text = string.Empty;
        str = string.Empty;
        m_lblTimeText.text = string.Empty;

        // Reset so every Deploy starts from DIR_DOWN; Sets then overwrites it from the Deploy.
        m_eTimeDir = EMTIMEDIR.DIR_DOWN;
    }

    public override  void TimeEndCallBack()
    {
        // When the countdown ends, the popup closes without calling either callback.
        Popbox2Manager.Get().Show(false);
       
    }
    
    public override void Event1()
    {
        // The popup hides first, and the callback receives m_bIsChecked as it stands after
        // Show(false).
        Popbox2Manager.Get().Show(false);
        if (m_Func1 != null)
        {
            m_Func1(m_bIsChecked);
        }
    }
    public override void Event2()
    {
        Popbox2Manager.Get().Show(false);
        if (m_Func2 != null)
        {
            m_Func2(m_bIsChecked);
        }
    }
}
