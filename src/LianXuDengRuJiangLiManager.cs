/*
 * Runs the continuous-login board: it registers itself as a priority UI, loads the board on first
 * show, and fills it from the player's continuous-login data. fillData shows up to three selected
 * reward items and the day count and progress. It also switches the single action button from
 * signing in to claiming once curDay reaches totalDay, and loginSign sends the matching message.
 * Refresh fills the board at once when open, otherwise it sets needUpdate so the next Show fills
 * it. doEggAnim plays an egg animation scaled to the day progress and, on the final day, reopens
 * the board once the animation stops.
 */
using UnityEngine;
using System;

public class LianXuDengRuJiangLiManager : UIBase
{
    #region 固定成员
    public LianXuDengRuJiangLiBoard m_Board;
    #endregion

    #region 固定方法

    /// <summary>
    /// Mirrors CanGet; read through GetIsLingquJiangli.
    /// </summary>
    bool m_bIsLingqujiangli = false;
    /// <summary>
    /// Set by close and by showUIAfterAnimComplete, reported by IsClose, and not reset anywhere in
    /// this class.
    /// </summary>
    bool bIsclose = false;

    // can get award
    public bool CanGet = false;
    ContinuousLoginData data = null;

    static LianXuDengRuJiangLiManager m_Instance = null;
    public static LianXuDengRuJiangLiManager Get()
    {
        if (m_Instance == null)
        {
            m_Instance = new LianXuDengRuJiangLiManager();
            m_Instance.Init();
        }
        return m_Instance;
    }

    /// <summary>
    /// Drives the 0.5 second delay in _doEggAnim.
    /// </summary>
    ETimer m_TimerForEggAnim = new ETimer();

    /// <summary>
    /// rightItems wraps the three reward slots that fillData fills.
    /// </summary>
    ItemPack[] leftItems = new ItemPack[24];
    ItemPack[] rightItems = new ItemPack[3];

    public override void Init()
    {
        m_Name = "LianXuDengRuJiangLiManager";
        m_SrcName = "LianXuDengRuJiangLiBoard";
        // Registers this UI with the PRIOR_QIANDAO priority and WEIGHT_ONE weight, which Show goes
        // through via PrioritySet.
        new PriorityUI(this, PriorityType.PRIOR_QIANDAO, WeightType.WEIGHT_ONE);
    }

    public override void Show(bool isShow)
    {
        // During the partner-recruit guide step, closing the board sets the flying-recruit flag,
        // clears the recruit flag and moves the guide to the next step.
        if (GameMain.m_sGameMain.m_Me.m_Data.m_iNewComerIndex == (int)NewComerGuideManager.NewPlayerFlag.NPF_RECRUIT_PARTNER && NewComerGuideManager.Get().m_IsRecritPartner)
        {
            if (isShow == false)
            {
                NewComerGuideManager.Get().m_IsFlyRecritPartner = true;
                NewComerGuideManager.Get().m_IsRecritPartner = false;
                NewComerGuideManager.Get().Guide(NewComerGuideManager.NewPlayerFlag.NPF_RECRUIT_PARTNER + 1, 1);
            }
        }

        PrioritySet(isShow);
        // The board is requested only when showing, and only once; initBoard runs as the load
        // callback.
        if (!m_is_SendLoad && isShow)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName, initBoard, isShow);
        }

        if (m_Board != null)
        {
            m_Board.gameObject.SetActiveRecursively(isShow);
            if (isShow)
            {
                // Data changed while the board was closed is applied here, once.
                if (needUpdate)
                {
                    fillData();
                    needUpdate = false;
                }
            }
        }
    }

    void initBoard(bool value)
    {
        // Every sprite under "Common" takes the public background atlas. Those with "bg" in the
        // name get the first background colour at depth 0 and the second at any other depth.
        UISprite[] sps = m_Board.transform.FindChild("Common").GetComponentsInChildren<UISprite>();
        foreach (UISprite sp in sps)
        {
            sp.atlas = GameUI.Get().m_PubBGAtlas;
            if (sp.name.Contains("bg"))
            {
                if (sp.depth == 0)
                {
                    sp.color = GameUI.Get().m_BGColor1;
                }
                else
                {
                    sp.color = GameUI.Get().m_BGColor2;
                }
            }
        }


        m_Board.gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);

        // Only the three current-reward slots are wrapped. fillData writes to these indexes, so
        // initBoard must run before it.
        rightItems[0] = new ItemPack(m_Board.m_CurItems[0]);
        rightItems[1] = new ItemPack(m_Board.m_CurItems[1]);
        rightItems[2] = new ItemPack(m_Board.m_CurItems[2]);

        m_Board.m_Close.GetComponent<SystemSettingButtonMessage>().m_OnClickCallBack += this.close;

        m_Board.m_LoginSign.GetComponent<SystemSettingButtonMessage>().m_OnClickCallBack += this.loginSign;

        m_DayProgress = m_Board.m_DaysProgress.GetComponent<UIFilledSprite>();
        m_Days = m_Board.m_Days.GetComponent<UILabel>();
        m_Description = m_Board.m_Description.GetComponent<UILabel>();

        m_Board.m_DescriptionAward.GetComponent<UILabel>().text = GameUI.Get().GetDicText(12510);
        m_Board.m_Tips.GetComponent<UILabel>().text = GameUI.Get().GetDicText(10344);
        
        data = GameMain.m_sGameMain.m_Me.m_Data.coutinuousLoginData;
        fillData();
    }

    public bool GetIsLingquJiangli()
    {
        if (!m_bIsLingqujiangli)
        {
            return false;
        }

        return true;
    }

    bool needUpdate = false;

    public void Refresh()
    {
        if (m_isOpen)
        {
            fillData();
        }
        else
        {
            needUpdate = true;
        }
    }

    public void fillData()
    {
        data = GameMain.m_sGameMain.m_Me.m_Data.coutinuousLoginData;
        if (data != null)
        {
            int count = 0;
            // At most three entries are shown; further selected items are skipped, and slots
            // beyond a shorter list keep their previous content.
            foreach (Pair<int, int> item in data.selectedItems)
            {
                if (count >= 3)
                {
                    break;
                }
                rightItems[count].setItemID(item.first);
                rightItems[count].setItemCount(item.second);
                count++;
            }

            // E.g. curDay 3 and totalDay 7 show "3/7", fill the bar to about 0.43 and pass 4
            // remaining days into dictionary text 10323.
            setDay(data.curDay + "/" + data.totalDay);

            setDayProgress(data.curDay * 1.0f / data.totalDay);

            setDescription(string.Format(GameUI.Get().GetDicText(10323), (data.totalDay - data.curDay)));

            // On the last day the claim label is shown at scale 24, the sign-in label is shrunk to
            // zero, and the button is active.
            if (data.curDay == data.totalDay)
            {
                if (m_Board)
                {
                    m_Board.m_lblDengluqiandao.transform.localScale = Vector3.zero;
                    m_Board.m_lblLingqujiangli.transform.localScale = new Vector3(24, 24, 1);
                }
                m_bIsLingqujiangli = true;
                CanGet = true;

                MailBoxBoardManager.setButtonActive(m_Board.m_LoginSign, true);
            }
            else
            {
                if (m_Board)
                {
                    m_Board.m_lblDengluqiandao.transform.localScale = new Vector3(24, 24, 1);
                    m_Board.m_lblLingqujiangli.transform.localScale = Vector3.zero;
                }
                m_bIsLingqujiangli = false;
                CanGet = false;
                // Before the last day the button is active only while data.canSign is true.
                if (data.canSign)
                {
                    MailBoxBoardManager.setButtonActive(m_Board.m_LoginSign, true);
                }
                else
                {
                    MailBoxBoardManager.setButtonActive(m_Board.m_LoginSign, false);
                }
            }
        }
    }

    /// <summary>
    /// Wraps a slot transform and its BagItemBroad so the item and its count can be set, and the
    /// slot moved or copied.
    /// </summary>
    internal class ItemPack
    {
        Transform ts;
        BagItemBroad m_ItemBoard;
        public ItemPack(Transform ts)
        {
            this.ts = ts;
            m_ItemBoard = ts.GetComponent<BagItemBroad>();
        }
        public Vector2 Position
        {
            set
            {
                // Sets x and y but keeps the slot's z.
                ts.transform.localPosition = new Vector3(value.x, value.y, ts.transform.localPosition.z);
            }
        }

        public Vector2 Offset
        {
            set
            {
                // Shifts the current position by value, leaving z unchanged.
                Vector3 p = ts.transform.localPosition;
                p.x += value.x;
                p.y += value.y;
                ts.transform.localPosition = p;
            }
        }

        public void setItemID(int id)
        {
            m_ItemBoard.m_Item = Item.GetItem(id, 0);
            m_ItemBoard.Refresh(m_ItemBoard.m_Item);
        }

        public void setItemCount(int count)
        {
            // Changes the count on the item placed by setItemID, so setItemID must be called
            // first.
            m_ItemBoard.m_Item.attribute_normal.count = count;
            m_ItemBoard.Refresh(m_ItemBoard.m_Item);
        }

        public ItemPack Clone()
        {
            // The copy is a sibling at the same local position, with its scale reset to one.
            Transform t = UnityEngine.Object.Instantiate(this.ts) as Transform;
            t.transform.parent = this.ts.transform.parent;
            t.transform.localPosition = this.ts.transform.localPosition;
            t.transform.localScale = Vector3.one;
            return new ItemPack(t);
        }
    }
    #endregion

    #region 自定义成员
    UIFilledSprite m_DayProgress;
    UILabel m_Days;
    UILabel m_Times;
    UILabel m_Description;
    UILabel m_DescriptionAnother;
    #endregion

    #region 自定义方法

    public void setDayProgress(float v)
    {
        m_DayProgress.fillAmount = v;
    }

    public void setDay(string v)
    {
        m_Days.text = v;
    }

    public void setDescription(string s)
    {
        m_Description.text = s;
    }
    #endregion

    #region UI组件
    #endregion

    #region UI及UI调用

    private void close()
    {
        bIsclose = true;
        Show(false);
    }
    public bool IsClose()
    {
        return bIsclose;
    }

    void free()
    {
    }

    void promoteVip()
    {
    }

    void needGolden()
    {
    }

    void loginSign()
    {
        // The same button signs in while CanGet is false and claims the continuous reward once
        // fillData has set CanGet.
        if (!CanGet)
        {
            // 签到
            SendNM_SPC_SIGN_INMsg d = new SendNM_SPC_SIGN_INMsg();
            d.Send();
        }
        else
        {
            // 领取奖励
            SendNM_GET_CONTINUOUS_REWARDMsg m = new SendNM_GET_CONTINUOUS_REWARDMsg();
            m.Send();
        }
    }

    bool _doEggAnim()
    {
        // Polled: returns false until the timer reports 0.5 seconds, then plays the animation
        // once, stops the timer and returns true.
        if(m_TimerForEggAnim.TimePass(0.5f)){
            doEggAnim();
            m_TimerForEggAnim.Stop();
            return true;
        }
        return false;
    }

    void doEggAnim()
    {
        // Scene objects are looked up by name, and each part is skipped if it is absent.
        GameObject jindan_eggkuang = GameObject.Find("m_dt_jindan_wj");
        if (jindan_eggkuang != null)
        {
            Animation anim = jindan_eggkuang.GetComponent<Animation>();
            anim.Play();
        }
        GameObject egg = GameObject.Find("m_dt_egg_wj");

        if(egg != null)
        {
            int T = GameMain.m_sGameMain.m_Me.m_Data.coutinuousLoginData.totalDay;
            int today = GameMain.m_sGameMain.m_Me.m_Data.coutinuousLoginData.curDay;

            // Frame range for today's step: totalDay 7 and curDay 3 give percent_1 ≈ 0.43 and
            // percent_2 ≈ 0.57, so frames 123 to 126. percent_2 is capped at 1.
            float percent_2 = (today + 1) * 1.0f / T;
            percent_2 = Mathf.Min(percent_2, 1.0f);
            float percent_1 = 1.0f * (today) / T;

            Animation anim = egg.GetComponent<Animation>();

            // On the final day frames 80 to 110 are played instead.
            if (today == T)
            {
                anim.AddClip(anim.clip, "play", 80, 110);
            }
            else
            {
                anim.AddClip(anim.clip, "play", 115 + (int)(20 * percent_1), 115 + (int)(20 * (percent_2)));
            }
            anim.Play("play");

            // If that NPC is present, the ZhaoHuoBan effect is started on it.
            ObjMonster jindanMonster = ObjManager.Get().GetNpcByNpcID(29004006);
            if (jindanMonster != null)
            {
                ObjEffect_ZhaoHuoBan zhaoHuoBanEffect = new ObjEffect_ZhaoHuoBan(jindanMonster);
                zhaoHuoBanEffect.start();
            }
            // On the final day the board is reopened through showUIAfterAnimComplete once the egg
            // animation finishes.
            if (today == T)
            {
                new LoadCommond(this.showUIAfterAnimComplete, anim);
            }

        }
        // Hides the egg effect after starting the animation, whether or not the egg was found.
        T49JinDan.setEggEffectVisible(false);
    }
    bool showUIAfterAnimComplete(object anim)
    {
        // Returns false while the animation still plays. Once it stops, the method shows the
        // board, sets bIsclose and returns true.
        Animation a = anim as Animation;
        if (a.isPlaying)
        {
            return false;
        }
        else
        {
            Show(true);
            bIsclose = true;
            return true;
        }
    }
    #endregion

    public override void Clear()
    {
        // Marks the data stale so the next Show refills the board.
        needUpdate = true;
    }
}
