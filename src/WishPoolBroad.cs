/*
 * Runs a wish screen in three stages: a currency check, a staged furnace effect, and then one or
 * ten partner models that appear, fade and fly into the bag. On Awake, WishPoolBroad gives its UI
 * references to WishPoolManager and registers itself there. DealShangXiangEvent checks funds and
 * starts ZhaoMuEffect, and that effect's last step calls back SendShangXiangMsg to send a request
 * for one or ten wishes. begin turns huoBanList into PartnerModel entries, and Update ticks each
 * one every frame. Once all of them report isDone, the collider is disabled and the statue
 * renderer is hidden again. eventType and waittime are set before the effect or request and are
 * read later by the per-frame code.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
#pragma warning disable 0659

public class WishPoolBroad : MonoBehaviour
{
    /// <summary>
    /// Picks the branch in InitMainScene; of its cases, only ADVANCEDWISH does any work.
    /// </summary>
    public static byte m_ShowType;
    public GameObject m_PuSaPanel;
    /// <summary>
    /// Released only through DestoryHuoBanObj, which InitMainScene and DealClose call.
    /// </summary>
    private ObjSoldiers huoBanObj;

    /// <summary>
    /// Models currently animating; each is ticked once per frame by updateList until it reports
    /// isDone.
    /// </summary>
    private List<PartnerModel> m_PartnerModelList = new List<PartnerModel>();
    /// <summary>
    /// Models that finished in the previous frame. They are removed at the start of the next
    /// updateList because removing from a List during its own foreach throws
    /// InvalidOperationException.
    /// </summary>
    private List<PartnerModel> m_PartnerModeDel = new List<PartnerModel>();

    /// <summary>
    /// Active and enabled while a wish is in progress; disabled again in updateList when the last
    /// model is gone.
    /// </summary>
    public BoxCollider m_BoxHuoBan;

    private UILabel m_RemainGYXiangNum;
    private UILabel m_RemainRLXiangNum;

    private UITexture m_Model;

    public bool busy = false;

    /// <summary>
    /// Results read by begin and getTips; each entry's id, type and count are used, and its order
    /// sets each model's delay and position.
    /// </summary>
    public List<WishPartnerInfo> huoBanList = new List<WishPartnerInfo>();

    private SendNM_QUE_WISH_PARTNER shangXingMsg;

    /// <summary>
    /// The SHANG_XIANG_TYPE value of the pending wish. Its last decimal digit picks the statue: 1
    /// shows and hides rulaixiang, and 0 shows and hides guanyinxiang.
    /// </summary>
    private int eventType;

    /// <summary>
    /// Centre, radius and angles of the arc that getNextPosition spreads multiple models along.
    /// </summary>
    Vector3 circlePosition = new Vector3(-18.95746f, 12.9585f, -12.58066f);
    float radius = 4f;
    float rangeAngle = 180f;
    float rangeCenterAngel = 45f;
    float stepAngle = 20f;
    /// <summary>
    /// Seconds each model stays opaque before fading; SendShangXiangMsg sets it to 3.5 for ten
    /// wishes and 0.5 for one.
    /// </summary>
    float waittime = 1.0f;

    /// <summary>
    /// InitObj runs first so the manager's label and slider fields are assigned before this broad
    /// is registered and ShowScene is called.
    /// </summary>
    void Awake()
    {
        InitObj();
        WishPoolManager.Get().m_WishPoolBroad = this;
        GameUI.Get().m_GameList.Add(WishPoolManager.Get());
        WishPoolManager.Get().ShowScene(true, 2);
        // Registers the wish button as step 3 and the close button as step 5 of guide entries 14
        // and 22.
        NewComerGuideManager.Get().m_Dic[14].Add(3, transform.FindChild("PusaPanel/ShangXiangButton").gameObject);
        NewComerGuideManager.Get().m_Dic[22].Add(3, transform.FindChild("PusaPanel/ShangXiangButton").gameObject);
        NewComerGuideManager.Get().m_Dic[14].Add(5, transform.FindChild("PusaPanel/BgPanel/PublicBgPanel/CloseButton").gameObject);
        NewComerGuideManager.Get().m_Dic[22].Add(5, transform.FindChild("PusaPanel/BgPanel/PublicBgPanel/CloseButton").gameObject);
    }

    private bool m_BeginProcess = false;
    int m_HuoBanId = 0;
    /// <summary>
    /// Called every frame, it drops last frame's finished models and then ticks the rest. Once a
    /// begun wish has no models left, it tears the scene state down.
    /// </summary>
    void updateList()
    {
        // A model that reports isDone in frame N is removed here in frame N+1, so teardown happens
        // one frame after the last model finishes.
        foreach (PartnerModel o in this.m_PartnerModeDel)
            m_PartnerModelList.Remove(o);
        m_PartnerModeDel.Clear();
        foreach (PartnerModel o in this.m_PartnerModelList)
        {
            // The same waittime goes to every model, so all models of one wish stay opaque for the
            // same time.
            o.Tick(waittime);
            if (o.isDone)
                m_PartnerModeDel.Add(o);
        }
        // m_BeginProcess stops an empty list before begin from triggering teardown. If begin ran
        // with an empty huoBanList, teardown happens on the next frame.
        if (this.m_BeginProcess && m_PartnerModelList.Count == 0)
        {
            m_BoxHuoBan.gameObject.active = false;
            m_BoxHuoBan.enabled = false;
            m_BeginProcess = false;
            if (this.eventType % 10 == 1) hideRL();
            else if(this.eventType % 10 == 0)hideGY();
            // Resets the timestamp that begin set to Time.realtimeSinceStartup.
            WishPoolManager.Get().m_beginTime = -1.0f;
        }

    }

    /// <summary>
    /// Destroys every model's object at once, skipping its fade and bag flight. m_BeginProcess is
    /// left unchanged, so the next updateList still sees an empty list and tears down.
    /// </summary>
    public void ClearModelData()
    {
        m_PartnerModeDel.Clear();
        foreach (PartnerModel o in this.m_PartnerModelList)
            o.DestoryHuoBanObj();
        m_PartnerModelList.Clear();
    }

    void Update()
    {
        updateList();
    }

    /// <summary>
    /// Looks up the panel's children by fixed paths and hands labels, slider and head item to
    /// WishPoolManager; renaming a child in the prefab breaks the matching lookup.
    /// </summary>
    void InitObj()
    {
        SetFont();
        m_RemainGYXiangNum = m_PuSaPanel.transform.FindChild("BgPanel/TipLabel4").GetComponent<UILabel>();

        m_PuSaPanel.transform.FindChild("BgPanel/TipLabel1").GetComponent<UILabel>().text = GameUI.Get().GetDicText(10663);
        m_PuSaPanel.transform.FindChild("BgPanel/TipLabel2").GetComponent<UILabel>().text = GameUI.Get().GetDicText(10664);
        m_PuSaPanel.transform.FindChild("BgPanel/TipLabel3").GetComponent<UILabel>().text = GameUI.Get().GetDicText(10658);

        // These manager fields are filled only here, so the manager needs this broad's Awake
        // before it can update them.
        WishPoolManager.Get().m_RemainTimeLabel11 = m_PuSaPanel.transform.FindChild("BgPanel/TipLabel11").GetComponent<UILabel>();
        WishPoolManager.Get().m_RemainTimeLabel22 = m_PuSaPanel.transform.FindChild("BgPanel/TipLabel22").GetComponent<UILabel>();

        WishPoolManager.Get().m_RewardPartnerHead = m_PuSaPanel.transform.FindChild("AniPanel/headItem").GetComponent<BagItemBroad>();
        WishPoolManager.Get().m_RewardPartnerPinjieSprite = m_PuSaPanel.transform.FindChild("AniPanel/headItem/pinjie").GetComponent<UISprite>();
        WishPoolManager.Get().m_RewardPartnerPinjieSprite.atlas = GameUI.Get().m_HeadsAtlas;

        WishPoolManager.Get().m_SliderProgress = m_PuSaPanel.transform.FindChild("AniPanel/Progress Bar").GetComponent<UISlider>();
        WishPoolManager.Get().m_CurLingQingLabel = m_PuSaPanel.transform.FindChild("BgPanel/TipLabel5").GetComponent<UILabel>();

        WishPoolManager.Get().m_lblYuanBaoCnt = m_PuSaPanel.transform.FindChild("Label(yuanbao)").GetComponent<UILabel>();
        WishPoolManager.Get().m_lblXiangCnt = m_PuSaPanel.transform.FindChild("Label(xiang)").GetComponent<UILabel>();

        m_Model = m_PuSaPanel.transform.FindChild("Texture").GetComponent<UITexture>();

        // Found under this object, not under m_PuSaPanel, so it is outside the panel that hide
        // deactivates.
        m_BoxHuoBan = transform.FindChild("BoxHuoBan").GetComponent<BoxCollider>();
		
		SetPublicAtlasAndColor(m_PuSaPanel);
		
        MainManager.Get().CretaLabel("gongfengguanyin", 15f, 2f, transform.FindChild("PusaPanel/ShangXiangButton/Sprite (shangxiang)01").gameObject.transform.parent.gameObject, 50078, 24);
        MainManager.Get().CretaLabel("dadiangongfeng", 15f, 2f, transform.FindChild("PusaPanel/ShangXiangButton/Sprite (shangxiang)").gameObject.transform.parent.gameObject, 50079, 24);
    }

    void SetPublicAtlasAndColor(GameObject parent)
    {
        GameUI.Get().SetPublicBg(parent.transform.FindChild("BgPanel/PublicBgPanel"));
    }

    /// <summary>
    /// BroadcastMessage reaches every component on this object and its children.
    /// DontRequireReceiver avoids an error when no component has SetLabel or SetLabelSize.
    /// </summary>
    void SetFont()
    {
        gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
        gameObject.BroadcastMessage("SetLabelSize", 22, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Shows the screen and the collider's object, but keeps the collider itself disabled until
    /// SendShangXiangMsg.
    /// </summary>
    public void InitMainScene()
    {
        gameObject.active = true;
        m_BoxHuoBan.gameObject.active = true;
        // The collider is enabled only while a request is in progress.
        m_BoxHuoBan.enabled = false;
        DestoryHuoBanObj();
        switch (m_ShowType)
        {
            case (byte)WishPoolManager.WISHPOOLTYPE.GONGFENGGUANYIN:
                break;
            case (byte)WishPoolManager.WISHPOOLTYPE.RULAIFOLUN:
                break;
            case (byte)WishPoolManager.WISHPOOLTYPE.ADVANCEDWISH:
                int remainGYItemNum = BagManager.Get().GetTypeItemCountInBag(2200048);
                Item globalItem = Item.GetItem(2200048, 0);
                // Counts above 10000 show as "9999+"; for example, 12000 shows "9999+" and 500
                // shows "500". Zero or fewer falls to the 27018 text, which takes only the item
                // name.
                if (remainGYItemNum > 10000)
                {
                    m_RemainGYXiangNum.text = string.Format(GameUI.Get().GetDicText(27019), globalItem.attribute_normal.name, "9999+");
                }
                else if (remainGYItemNum > 0)
                {
                    m_RemainGYXiangNum.text = string.Format(GameUI.Get().GetDicText(27019), globalItem.attribute_normal.name, remainGYItemNum);
                }
                else
                {
                    m_RemainGYXiangNum.text = string.Format(GameUI.Get().GetDicText(27018), globalItem.attribute_normal.name);
                }
                m_PuSaPanel.SetActiveRecursively(true);
                WishPoolManager.Get().ResetLingQiValue();
                WishPoolManager.Get().SetPartner(WishPoolManager.Get().m_RewardPartnerId);
                break;
        }

        UICharacterManager.Get().setRatio(m_Model.transform.localScale.x, m_Model.transform.localScale.y, 1.2f, 0.0f);

        // setRatio is called first so the NPC material is built with this texture's scale.
        m_Model.material = UICharacterManager.Get().getNPCById(83000001, 0.28f, 1.2f);

        ZhaoMuEffect.Get().Init();
    }

    /// <summary>
    /// The cost is the type's price, or 0 once the matching free timer has run out, minus the
    /// incense items in the bag times guanYinXiangPrice. Example: price 100 with 3 items at 20
    /// gives 40, so 50 yuanbao is enough.
    /// </summary>
    bool checkMoney(int type)
    {
        bool bEnough = false;
        Table tableGlobalConf = TableManager.Get().GetTableFrom("globalconf");
        int myyuanbao = GameMain.m_sGameMain.m_Me.GetYuanBao();
        // Types without their own case keep this value as the cost before the item deduction.
        int consumeyuanbao = int.MaxValue;
        switch (type)
        {
            case (byte)WishPoolManager.SHANG_XIANG_TYPE.GONGFENGGUANYIN:
                if (WishPoolManager.Get().m_SingleRemainTime <= 0.0f)
                {
                    consumeyuanbao = 0;
                }
                else
                {
                    consumeyuanbao = int.Parse(tableGlobalConf.GetIniData("guanYinPrice", "Value"));
                }
                break;
            case (byte)WishPoolManager.SHANG_XIANG_TYPE.RULAIFOLUN:
                break;
            case (byte)WishPoolManager.SHANG_XIANG_TYPE.DADIANGONGFENG:
                if (WishPoolManager.Get().m_TenRemainTime <= 0.0f)
                {
                    consumeyuanbao = 0;
                }
                else
                {
                    consumeyuanbao = int.Parse(tableGlobalConf.GetIniData("guanYinDaDianPrice", "Value"));
                }
                break;
            case (byte)WishPoolManager.SHANG_XIANG_TYPE.GAOJISHANGXIANG:
                break;
        }

        // The deduction can push the cost below zero, and then any non-negative yuanbao balance
        // counts as enough.
        consumeyuanbao = consumeyuanbao - BagManager.Get().GetTypeItemCountInBag(2200048) * int.Parse(tableGlobalConf.GetIniData("guanYinXiangPrice", "Value"));
        bEnough = (myyuanbao - consumeyuanbao) >= 0;
        return bEnough;
    }

    /// <summary>
    /// Opens the helper and flags that it came from this screen; the page jump happens only if the
    /// helper's broad already exists.
    /// </summary>
    void bangzhu()
    {
        NewComerHelperManager.Get().Show(true);
        NewComerHelperManager.Get().bFromZhaoMuBroad = true;
        JieDuanZhuiQiuBroad broad = NewComerHelperManager.Get().m_JieDuanZhuiQiuBroad;
        if (broad != null)
        {
            broad.GotoPage(1, 1);
        }
    }

    void ShouChong()
    {
        RechargeManager.Get().Show(true);
    }

    /// <summary>
    /// Entry point of a wish: the flight effect and request run only when the previous progress
    /// animation has drained and funds suffice.
    /// </summary>
    public void DealShangXiangEvent(int type)
    {
        // A non-empty progress list means earlier progress animations are still queued, so the
        // click is ignored.
        if (WishPoolManager.Get().m_ProgressValueList != null && WishPoolManager.Get().m_ProgressValueList.Count != 0)
        {
            return;
        }
        // Without enough funds, the whole wish screen closes before the shortage message is shown.
        if (checkMoney(type) == false)
        {
            WishPoolManager.Get().Show(false);
            ScreenFlowWordMgr.Get().YuanBaoBuZu();
            return;
        }
        // Stored now because SendShangXiangMsg reads it only after the furnace effect finishes,
        // several seconds later.
        eventType = type;
        ZhaoMuEffect.Get().Start();
    }

    /// <summary>
    /// Called by ZhaoMuEffect's last step; it maps the event type to a signal and count, then sends
    /// the request.
    /// </summary>
    public void SendShangXiangMsg()
    {
        WishPoolManager.Get().FlyPartnerHead(WishPoolManager.Get().m_CurProgressValue, true);
        WishPoolManager.Get().canbegin = false;
        shangXingMsg = new SendNM_QUE_WISH_PARTNER();
        if (eventType == (byte)WishPoolManager.SHANG_XIANG_TYPE.GAOJISHANGXIANG ||
            eventType == (byte)WishPoolManager.SHANG_XIANG_TYPE.RULAIFOLUN)
        {
            shangXingMsg.m_ShangXiangType = GAME_SIG.GAME_ADV_WISH;
        }
        else if (eventType == (byte)WishPoolManager.SHANG_XIANG_TYPE.DADIANGONGFENG ||
            eventType == (byte)WishPoolManager.SHANG_XIANG_TYPE.GONGFENGGUANYIN)
        {
            shangXingMsg.m_ShangXiangType = GAME_SIG.GAME_WISH;
        }


        // Relies on enum order: any type whose byte value is at least DADIANGONGFENG's counts as a
        // ten-wish request; every other type counts as a single wish.
        if (eventType >= (byte)WishPoolManager.SHANG_XIANG_TYPE.DADIANGONGFENG)
        {
            shangXingMsg.m_ShangXiangCount = 10;
            // curType becomes DADIANGONGFENG for ten wishes and RULAIFOLUN for one, whatever the
            // exact type was.
            WishPoolManager.Get().curType = (byte)WishPoolManager.SHANG_XIANG_TYPE.DADIANGONGFENG;
            waittime = 3.5f;
        }
        else
        {
            shangXingMsg.m_ShangXiangCount = 1;
            WishPoolManager.Get().curType = (byte)WishPoolManager.SHANG_XIANG_TYPE.RULAIFOLUN;
            waittime = 0.5f;
        }

        shangXingMsg.Send();

        // busy stays true until DealClose or hide resets it.
        m_BoxHuoBan.gameObject.active = true;
        m_BoxHuoBan.enabled = true;
        busy = true;
    }

    /// <summary>
    /// Makes the player kneel, sets the statue NPC to idle and shows its renderer; updateList hides
    /// that renderer again after the models finish.
    /// </summary>
    void startPreAnimation()
    {
        if (this.eventType % 10 == 1)//如来
        {
            new ObjActionCommand_GuiBai(GameMain.m_sGameMain.m_Me);
            MyObj obj1 = ObjManager.Get().GetNpcByNpcID(29001014);
            obj1.ClearAction();
            new ObjActionCommond_XiuXian(obj1);
            new ObjEffect_FoGuang(obj1).start(true);
            // GameObject.Find returns null when no object has this name, so the scene must contain
            // it here; hideRL, in contrast, checks for null.
            Renderer renderer = GameObject.Find("rulaixiang").GetComponent<Renderer>();
            renderer.enabled = true;
        }
        else if (this.eventType % 10 == 0)//观音
        {
            new ObjActionCommand_GuiBai(GameMain.m_sGameMain.m_Me);
            MyObj obj2 = ObjManager.Get().GetNpcByNpcID(29001013);
            obj2.ClearAction();
            new ObjActionCommond_XiuXian(obj2);
            Renderer renderer = GameObject.Find("guanyinxiang").GetComponent<Renderer>();
            renderer.enabled = true;
        }
    }

    /// <summary>
    /// Must be run through StartCoroutine; calling it directly only creates the iterator and does
    /// nothing. It waits 3 seconds between the kneel and begin.
    /// </summary>
    public IEnumerator startPreAnimationSendMsg()
    {
        startPreAnimation();
        yield return new WaitForSeconds(3.0f);
        begin();
    }

    /// <summary>
    /// Repeats the kneel command at 0, 5 and 10 seconds.
    /// </summary>
    IEnumerator startPreAnimationMuti()
    {
        startPreAnimation();
        yield return new WaitForSeconds(5.0f);
        new ObjActionCommand_GuiBai(GameMain.m_sGameMain.m_Me);
        yield return new WaitForSeconds(5.0f);
        new ObjActionCommand_GuiBai(GameMain.m_sGameMain.m_Me);
    }

    /// <summary>
    /// Stamps the start time, queues one PartnerModel per result and sets m_BeginProcess so
    /// updateList can detect when all are done.
    /// </summary>
    public void begin()
    {
        WishPoolManager.Get().m_beginTime = Time.realtimeSinceStartup;
        if (this.huoBanList.Count == 1)
        {
            // A single result uses a fixed spot instead of the arc and does not advance
            // positionIndex.
            m_PartnerModelList.Add(new PartnerModel(0.1f, this.huoBanList[0].id, this.getTips(huoBanList[0].type, 0), new Vector3(-16.0313f, 12.9585f, -9.808511f)));
            GeneralIconBoardManager.Get().doWork(huoBanList);
        }
        else
        {
            // Delays rise by 0.2 s per entry, so ten results appear at 0.1, 0.3, … 1.9 s.
            for (int i = 0; i < this.huoBanList.Count; i++)
                this.m_PartnerModelList.Add(new PartnerModel(0.1f + 0.2f * i, this.huoBanList[i].id, this.getTips(huoBanList[i].type, i), this.getNextPosition()));
            GeneralIconBoardManager.Get().doWork(huoBanList);
        }
        // Set after the models are queued; updateList tears down once they are all gone.
        m_BeginProcess = true;
    }

    /// <summary>
    /// The returned text later serves as a string.Format pattern in ShowHuoBanModel, with the
    /// partner's name as argument 0.
    /// </summary>
    string getTips(int type, int index)
    {
        if (type == 1)
        {
            return GameUI.Get().GetDicText(27020);
        }

        // Indexes huoBanList, so index must be within its range.
        return GameUI.Get().GetDicText(27021) + huoBanList[index].count;

    }

    void hideRL()
    {
        GameObject rlObj = GameObject.Find("rulaixiang");
        if (rlObj != null)
        {
            rlObj.GetComponent<Renderer>().enabled = false;
        }
    }
    void hideGY()
    {
        GameObject rlObj = GameObject.Find("guanyinxiang");
        if (rlObj != null)
        {
            rlObj.GetComponent<Renderer>().enabled = false;
        }
    }

    void DealPartnerHeadEvent(GameObject headobj)
    {
        StartCoroutine(FlyToScreenCenter(headobj));
    }

    /// <summary>
    /// Acts only when progress is exactly 100. It flies the reward item and then, after the flight
    /// time, advances the partner-head display.
    /// </summary>
    IEnumerator FlyToScreenCenter(GameObject headobj)
    {
        if (WishPoolManager.Get().m_CurProgressValue == 100)
        {
            float flyduring = 0.5f;
            Item tempItem = Item.GetItem(WishPoolManager.Get().m_RewardPartnerId,0);
            // Negating the summed local positions of three ancestors cancels their offsets,
            // ignoring rotation and scale, so the flight ends near the origin of the next ancestor
            // up.
            Vector3 targetV3 = -headobj.transform.parent.localPosition - headobj.transform.parent.parent.localPosition - headobj.transform.parent.parent.parent.localPosition;
            targetV3.z = -15.0f;
            if (tempItem != null)
            {
                ItemFlyIntoBagManager.m_sItemFly.Fly(tempItem, headobj.transform.parent, new Vector3(0, 0, -15.0f), targetV3, flyduring);
            }
            // Waits out the flight before the manager's head display moves on.
            yield return new WaitForSeconds(flyduring);
            WishPoolManager.Get().FlyPartnerHead(WishPoolManager.Get().m_CurProgressValue, true);
        }
    }

    /// <summary>
    /// Close is refused while progress animations are still queued, like DealShangXiangEvent.
    /// </summary>
    void DealClose()
    {
        if (WishPoolManager.Get().m_ProgressValueList!= null &&WishPoolManager.Get().m_ProgressValueList.Count != 0)
        {
            return;
        }
        WishPoolManager.Get().Show(false);
        DestoryHuoBanObj();
        busy = false;
    }

    int positionIndex = 0;

    /// <summary>
    /// Angle = 45 − 90 + index × 20. Index 0 gives −45°, offset (2.83, 0, −2.83) and position about
    /// (−16.13, 12.96, −15.41). Index 9 gives 135° and about (−21.79, 12.96, −9.75).
    /// </summary>
    Vector3 getNextPosition() 
    {
        // The wrap gives ten slots, so an eleventh model reuses slot 0. The index also carries
        // over from one wish to the next.
        positionIndex = positionIndex % 10;
        float tmpangle = rangeCenterAngel - rangeAngle / 2.0f + positionIndex * (stepAngle);
        positionIndex++;
        Vector3 tmpvect = new Vector3(Mathf.Cos(tmpangle * Mathf.PI / 180), 0, Mathf.Sin(tmpangle * Mathf.PI / 180));
        return circlePosition + tmpvect * radius;
    }

    /// <summary>
    /// Hides only the panel; the collider and any models are left as they are.
    /// </summary>
    public void hide()
    {
        m_PuSaPanel.SetActiveRecursively(false);
        busy = false;
    }
	
	public void DestoryHuoBanObj()
	{
		if (huoBanObj != null)
		{
            huoBanObj.Destroy();
            huoBanObj = null;
		}
	}


}
/// <summary>
/// One summoned partner. It waits its delay, builds the model, keeps it opaque for waittime, fades
/// it, then flies the item to the bag and sets isDone.
/// </summary>
public class PartnerModel
{
    float delay = 0.0f;
    string tip;
    Vector3 pos;

    private string m_HuoBanTipString;
    private ObjSoldiers huoBanObj;

    private ObjEffect_ZhaoHuoBan m_Effect;
    private ETimer m_EffectTime;
    ETimer delayTimer = new ETimer();

    /// <summary>
    /// Shader.Find runs per instance at construction; the opaque shader is applied first and the
    /// transparent one while fading.
    /// </summary>
    private Shader m_TransparentShader = Shader.Find("Unlit/Transparent Color");
    private Shader m_TextureShader = Shader.Find("Unlit/Texture");
    private bool m_isPlayHuoBanAni = false;
    private bool m_IsInitHuoBanShader = false;
    private bool m_ChangeHuoBanColorA = false;
    private Table m_GeneralTable = TableManager.Get().GetTableFrom("general_main");
    private int m_HuoBanId;

    private float m_ChangeHuoBanColorTimeDuring;
    private Color m_huoBanobjColor;

    public bool isDone = false;

    /// <summary>
    /// The delay clock starts here, at construction in begin, not at the first Tick.
    /// </summary>
    public PartnerModel(float delay, int id, string tip, Vector3 pos)
    {
        this.delay = delay; this.m_HuoBanId = id; this.tip = tip; this.pos = pos;
        delayTimer.Start();
    }

    /// <summary>
    /// Reads name, appearance, modelSize and rank from general_main using the id as the key; the
    /// rank is passed to the summon effect.
    /// </summary>
    public void ShowHuoBanModel(int id, string tip, Vector3 pos)
    {
        this.m_HuoBanId = id;
        string huoBanName = m_GeneralTable.GetIniData(m_HuoBanId.ToString(), "name");
        m_HuoBanTipString = string.Format(tip, huoBanName);
        string path = m_GeneralTable.GetIniData(m_HuoBanId.ToString(), "appearance");
        float modelsize = (float)(System.Convert.ToDouble(m_GeneralTable.GetIniData(m_HuoBanId.ToString(), "modelSize")));
        huoBanObj = new ObjSoldiers();
        huoBanObj.SetBorn(pos);
        huoBanObj.SetDirection(new Vector3(0.0f, 18.0f, 0.0f));
        huoBanObj.CreateDraw(path, modelsize);
        huoBanObj.m_DrawObj.m_Obj.name = huoBanName;
        // The effect is created only when none exists; it is reset to null after the fade
        // finishes.
        if (m_Effect == null)
        {
            m_Effect = new ObjEffect_ZhaoHuoBan(huoBanObj);
            m_Effect.start(true, System.Convert.ToInt32(m_GeneralTable.GetIniData(m_HuoBanId.ToString(), "rank")));
            m_ChangeHuoBanColorA = false;
        }
        m_EffectTime = new ETimer();
        m_EffectTime.Start();
        m_isPlayHuoBanAni = true;

        // Forces the next tick to reapply the opaque shader and reset the fade timer sentinel.
        m_IsInitHuoBanShader = false;
    }
    /// <summary>
    /// Runs in phases each tick: reveal after the delay, switch to fading after waittime, then fade
    /// in 0.1 alpha steps until done.
    /// </summary>
    private void PlayHuoBanAnim(float waittime)
    {
        // Once the delay passes, the model is built and the delay timer is stopped and destroyed.
        if (delayTimer.TimePass(delay))
        {
            ShowHuoBanModel(m_HuoBanId, tip, pos);
            delayTimer.Stop();
            delayTimer.Destroy();
        }

        if (m_isPlayHuoBanAni)
        {
            // waittime is counted from the moment the model was built.
            if (m_EffectTime != null && m_EffectTime.TimePass(waittime))
            {
                m_EffectTime.Stop();
                m_ChangeHuoBanColorA = true;
            }

            // Shader changes wait until the drawn object and its model exist.
            if (huoBanObj != null && huoBanObj.m_DrawObj != null && huoBanObj.m_DrawObj.m_Obj != null
                && huoBanObj.m_DrawObj.m_Model.m_Obj != null)
            {
                // Runs once per shown model: sets the opaque shader, arms the -1 fade sentinel and
                // hides the billboard.
                if (!m_IsInitHuoBanShader)
                {
                    m_IsInitHuoBanShader = true;
                    huoBanObj.m_DrawObj.m_Obj.GetComponentInChildren<SkinnedMeshRenderer>().material.shader = m_TextureShader;
                    m_ChangeHuoBanColorTimeDuring = -1.0f;
                    if (huoBanObj.m_BillBorad != null)
                    {
                        huoBanObj.m_BillBorad.active = false;
                    }
                }

                if (m_ChangeHuoBanColorA)
                {
                    // The colour is read back from the material each tick, so each 0.1 alpha drop
                    // lasts because it is written back below.
                    huoBanObj.m_DrawObj.m_Obj.GetComponentInChildren<SkinnedMeshRenderer>().material.shader = m_TransparentShader;
                    m_huoBanobjColor = huoBanObj.m_DrawObj.m_Obj.GetComponentInChildren<SkinnedMeshRenderer>().material.color;
                    if (m_ChangeHuoBanColorTimeDuring == -1.0f)
                    {
                        m_ChangeHuoBanColorTimeDuring = Time.realtimeSinceStartup;
                    }
                    // Drops alpha 0.1 every 0.1 s; starting from 1.0 it reaches the 0.2 cutoff
                    // after about eight steps, roughly 0.8 s.
                    if (Time.realtimeSinceStartup - m_ChangeHuoBanColorTimeDuring > 0.1f)
                    {
                        m_huoBanobjColor.a -= 0.1f;
                        m_ChangeHuoBanColorTimeDuring = Time.realtimeSinceStartup;
                    }
                    huoBanObj.m_DrawObj.m_Obj.GetComponentInChildren<SkinnedMeshRenderer>().material.color = m_huoBanobjColor;
                    // At the cutoff the model is destroyed, its item flies into the bag and isDone
                    // lets updateList drop it.
                    if (m_huoBanobjColor.a <= 0.2f)
                    {
                        m_huoBanobjColor.a = 0.0f;
                        m_isPlayHuoBanAni = false;
                        DestoryHuoBanObj();
                        ItemFlyIntoBagManager.m_sItemFly.Fly(Item.GetItem(m_HuoBanId, 0));
                        m_EffectTime = null;
                        m_Effect = null;
                        m_ChangeHuoBanColorA = false;
                        isDone = true;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Destroys the model early, as ClearModelData does, without the bag flight or isDone.
    /// </summary>
    public void DestoryHuoBanObj()
    {
        if (huoBanObj != null)
        {
            huoBanObj.Destroy();
            huoBanObj = null;
        }
    }
    /// <summary>
    /// Called once per frame by updateList with the shared waittime.
    /// </summary>
    public void Tick(float waittime)
    {
        PlayHuoBanAnim(waittime);
    }
}
/// <summary>
/// Lazily created singleton that runs the furnace effect as a chain of steps. Each step returns
/// false until its condition holds; then it acts, queues the next step through a new LoadCommond
/// and returns true.
/// </summary>
public class ZhaoMuEffect
{
    private GameObject mGoZhaoMu;
    private Animation mAnimation;
    private GameObject mGoXianQi;
    private GameObject mGoGuangZhu;							//guangzhu
    private GameObject mGoGaoLiang;							//gaoliang
    private GameObject mGoBaoZha;							//baozha

    /// <summary>
    /// One instance serves every WishPoolBroad, so the cached objects and m_Timer are shared.
    /// </summary>
    private static ZhaoMuEffect instance;

    private ETimer m_Timer = new ETimer();

    public static ZhaoMuEffect Get()
    {
        if (instance == null)
        {
            instance = new ZhaoMuEffect();
        }

        return instance;
    }

    /// 初始化并加载效果
    public void Init()
    {
        new LoadCommond(TickLoad);
    }

    /// <summary>
    /// Returns false until the furnace clone exists; then it caches the animation and four effect
    /// objects and hides the objects.
    /// </summary>
    bool TickLoad()
    {
        // The name must match the spawned clone exactly, including the "(Clone)" suffix Unity adds
        // to instantiated objects.
        mGoZhaoMu = GameObject.Find("zhaomu_danlu_01_01_low(Clone)");
        if (mGoZhaoMu == null)
            return false;
        mAnimation = mGoZhaoMu.transform.FindChild("zhaomu/luzi").GetComponent<Animation>();
        mGoXianQi = mGoZhaoMu.transform.FindChild("zhaomu/e_map_xianqi_002_tx").gameObject;
        mGoXianQi.SetActive(false);
        mGoGuangZhu = mGoZhaoMu.transform.FindChild("zhaomu/guangzhu").gameObject;
        mGoGuangZhu.SetActive(false);
        mGoGaoLiang = mGoZhaoMu.transform.FindChild("zhaomu/xiangluzhaomu1").gameObject;
        mGoGaoLiang.SetActive(false);
        mGoBaoZha = mGoZhaoMu.transform.FindChild("zhaomu/baozha").gameObject;
        mGoBaoZha.SetActive(false);
        return true;
    }

    /// 开始抽奖
    public void Start()
    {
        // mAnimation comes from TickLoad, so Init's lookup must have succeeded before this plays.
        mAnimation.Play("Take 001");
        // After the animation, the chain runs: mist on, 1 s, light column, 1 s, highlight, 2 s,
        // burst, 0.35 s; then it sends the request. That is about 4.35 s in total.
        new LoadCommond(IsPalyOk);
        ForbidOperate.Get().ForbidOtherOperate(true, false);
    }

    /// <summary>
    /// Waits for the furnace animation to stop before showing the mist and starting the shared
    /// timer.
    /// </summary>
    bool IsPalyOk()
    {
        if (mAnimation.isPlaying == true)
            return false;
        mGoXianQi.SetActive(true);
        new LoadCommond(IsXianQiOk);
        // Stop then Start restarts the shared timer, so each wait counts from the previous step.
        m_Timer.Stop();
        m_Timer.Start();
        return true;
    }

    /// <summary>
    /// One second after the mist appears, the light column is shown.
    /// </summary>
    bool IsXianQiOk()
    {
        if (m_Timer.TimePass(1.0f))
        {
            mGoGuangZhu.SetActive(true);
            new LoadCommond(IsGuangZhuOk);
            m_Timer.Stop();
            m_Timer.Start();
            return true;
        }
        return false;
    }

    bool IsGuangZhuOk()
    {
        if (m_Timer.TimePass(1.0f))
        {
            mGoGuangZhu.SetActive(false);
            mGoGaoLiang.SetActive(true);
            new LoadCommond(IsGaoLiangOk);
            m_Timer.Stop();
            m_Timer.Start();
            return true;
        }
        return false;
    }

    bool IsGaoLiangOk()
    {
        if (m_Timer.TimePass(2.0f))
        {
            mGoGaoLiang.SetActive(false);
            mGoBaoZha.SetActive(true);
            new LoadCommond(IsBaoZhaOk);
            m_Timer.Stop();
            m_Timer.Start();
            return true;
        }
        return false;
    }

    /// <summary>
    /// Last step: hides the remaining effects, triggers the request and lifts the input block set
    /// by the chain's opening step.
    /// </summary>
    bool IsBaoZhaOk()
    {
        if (m_Timer.TimePass(0.35f))
        {
            mGoXianQi.SetActive(false);
            mGoBaoZha.SetActive(false);
            m_Timer.Stop();
            m_Timer.Start();
            // If no broad is registered, the effect still ends and input is unblocked, but no
            // request is sent.
            if (WishPoolManager.Get().m_WishPoolBroad != null)
                WishPoolManager.Get().m_WishPoolBroad.SendShangXiangMsg();
            ForbidOperate.Get().ForbidOtherOperate(false, false);
            return true;
        }
        return false;
    }
}
