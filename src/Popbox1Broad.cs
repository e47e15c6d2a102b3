/*
 * Drives a one-button popup. Start caches the labels and child objects by path, makes itself
 * Popbox1Manager's m_broad, adds the manager to GameUI's m_GameList, shows it, and applies the
 * shared font, atlas and colors. Sets fills the popup from a Deploy after Clear wipes the old
 * text. Each frame, Update advances the inherited timer through Tick and, while a countdown is
 * wanted, rewrites the center notice.
 */
using UnityEngine;

public class Popbox1Broad : PopboxBase
{
    /// <summary>
    /// Text put before the countdown number in the center notice; Sets fills it from
    /// m_sTimeOtheText.
    /// </summary>
    string str = string.Empty;
    //label
    private UILabel m_lblTitle;
    private UILabel m_lblCenterNotice;
    private UILabel m_lblLeftNotice;
    private UILabel m_lblButtonText;
    //gameobject
    private GameObject m_goShowIsNotNotice;
    private GameObject m_goOk;
    //Sprit
    private UISprite m_sprOk;
    private GameObject m_closeObj ; 
    public System.Collections.Generic.List<UISprite> m_PubList = new System.Collections.Generic.List<UISprite>();

    //info
    private bool m_bIsNeedTime;

    void Start()
    {
        //message
        m_lblTitle = transform.FindChild("Label(title)").GetComponent<UILabel>();
        m_lblLeftNotice = transform.FindChild("Label(noticeleft)").GetComponent<UILabel>();
        m_lblCenterNotice = transform.FindChild("Label(noticeCenter)").GetComponent<UILabel>();
        m_lblButtonText = transform.FindChild("Button(center)/Label").GetComponent<UILabel>();
        MainManager.Get().SetBlackSide(m_lblButtonText);
        m_goShowIsNotNotice = transform.FindChild("NotNotice").gameObject;
        m_goOk = transform.FindChild("Button(center)").gameObject;
        m_sprOk = transform.FindChild("Button(center)/Background").GetComponent<UISprite>();
       
        this.m_closeObj = this.transform.FindChild("Button(close)").gameObject ; 
        Popbox1Manager.Get().m_broad = this;
        GameUI.Get().m_GameList.Add(Popbox1Manager.Get());
        Popbox1Manager.Get().Show(true);
        gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
        m_lblButtonText.font = GameUI.Get().m_MyFont;
        foreach (UISprite s in m_PubList)
        {
            s.atlas = GameUI.Get().m_PubBGAtlas;
        }
        // m_PubList needs at least three sprites: the first gets BGColor1, the next two get
        // BGColor2, and any later ones keep only the atlas.
        m_PubList[0].color = GameUI.Get().m_BGColor1;
        for (int i = 1; i < 3; i++)
        {
            m_PubList[i].color = GameUI.Get().m_BGColor2;
        }
    }



    // Update is called once per frame
    void Update()
    {
        Tick();
        if (m_bIsNeedTime && m_TimeSpan >= 0)
        {
            // Example: str "Wait " and m_TimeSpan 12 give "Wait 12" followed by dictionary text
            // 24038; this replaces the notice text that Sets wrote.
            m_lblCenterNotice.text =str+ m_TimeSpan + GameUI.Get().GetDicText(24038);
        }
    }

    public override void Sets(Deploy deploy)
    {
        if (deploy == null) { return; }
        Clear();
        if (deploy.m_bIsShowNotNotice)
        {
            // NotNotice is hidden by moving it out of view to x 2000, not by deactivating it.
            m_goShowIsNotNotice.transform.localPosition = new Vector3(-104.232f, -68, 0.0f);
        }
        else
        {
            m_goShowIsNotNotice.transform.localPosition = new Vector3(2000, -68, 0.0f);
        }
        ForbidOtherOperate(deploy.m_bIsFoibidOtherOperate);
        m_bIsNeedTime = deploy.m_bIsNeedTime;
        // The timer starts only for a positive span, but m_bIsNeedTime is stored either way, so
        // Update shows the inherited m_TimeSpan whenever that value is zero or more.
        if (deploy.m_bIsNeedTime && deploy.m_iTimeSpan > 0)
        {
            TimeStart(deploy.m_iTimeSpan);
        }
        
        m_Func1 = deploy.m_Function1;
        m_lblTitle.text = deploy.m_sTitle;
        if (deploy.m_needXBtn) {
            
            m_closeObj.SetActiveRecursively(true) ; 
        } else {  
            
            m_closeObj.SetActiveRecursively(false) ; 
        }
        
        if (deploy.m_needCenterBtn) {

            m_goOk.SetActiveRecursively(true);
        } else {
          
            m_goOk.SetActiveRecursively(false);
        }
     
        str = deploy.m_sTimeOtheText;
        m_lblCenterNotice.text = deploy.m_sCenterNotice;
        m_lblButtonText.text = deploy.m_sButText1;
        m_lblLeftNotice.text = deploy.m_sLeftNotice;

    }
    public override void Clear()
    {
        base.Clear();
        m_lblTitle.text = string.Empty;
        m_lblCenterNotice.text = string.Empty;
        m_lblLeftNotice.text = string.Empty;
        m_lblButtonText.text = string.Empty;
    }

    public override void TimeEndCallBack()
    {
       
    }

    /// <summary>
    /// The popup hides before the callback runs. It receives the checkbox state.
    /// </summary>
    public override void Event1()
    {
        // The callback and the checkbox state are read into locals first, so the call uses the
        // values held before Show(false) ran, whatever hiding does to the fields.
        var func = m_Func1;
        bool isChecked = m_bIsChecked;
        Popbox1Manager.Get().Show(false);
        if (func != null)
        {
            func(isChecked);
        }
    }

}
