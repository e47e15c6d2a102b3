/*
 * Drives the online reward tree panel. Start registers the board with OnLineAwardManager and
 * caches its labels and sprites. Each call to UpdateOnlineAwState copies the manager's remaining
 * seconds, then refreshes the countdown, the shake hint and the tree. The tree moves through
 * TaoShuState values: NO_RIPE while time remains, RIPE with a glow once it reaches zero, SHAKEING
 * while the device is shaken, SHAKED while the drop animation plays, and AWARD at its down_7
 * frame, which sends the claim message. The isShaking and isShaked flags, set by the shake checks,
 * move the tree on from RIPE.
 */
using UnityEngine;

public class OnLineAwardBroad : MonoBehaviour
{
    //摇晃
    private bool isShaking = false;
    /// <summary>
    /// Set when the shake stops while the tree is SHAKEING; cleared together with isShaking at the
    /// award frame or by SetTaoTreeDefState.
    /// </summary>
    private bool isShaked = false;

    private UILabel hourLabel;
    private UILabel secondLabel;
    private UILabel minLabel;

    private UISprite downTaoSprite;
    private GameObject xiacilingqushijianSprite;

    public TaoShuState curTaoShuState;

    public GameObject TimePanel;
    public GameObject YaoyaoSprite;
    public GameObject FaguangTao;
    public GameObject DownTao;
    public GameObject TaoTree;

    //默认情况下 两个陶树的大小会发生变化 这时候就需要给下面的值重新赋值
    Vector3 shuTaoScale = new Vector3(83, 70, 1);
    Vector3 taoTreeScale = new Vector3(594, 501, 1);

    /// <summary>
    /// Seconds left on the countdown, copied from the manager by UpdateOnlineAwState; any value
    /// above zero keeps the tree unripe and hides the shake hint.
    /// </summary>
    public int remainTime = -1;

    // Use this for initialization
    void Start()
    {
        OnLineAwardManager.Get().m_OnLineAwardBroad = this;
        GameUI.Get().m_GameList.Add(OnLineAwardManager.Get());

        SetLabelObj();

        downTaoSprite = DownTao.GetComponent<UISprite>();

        // Cached so UpdateYaoYaoState can show or hide it together with TimePanel.
        xiacilingqushijianSprite = this.gameObject.transform.FindChild("Panel/Sprite (xiacilingqushijian)").gameObject;
    }

    #region 更新各种状态
    public void UpdateOnlineAwState()
    {
        // Read first because UpdateTime, UpdateYaoYaoState and UpdateTaoState all use the field;
        // the shake check runs before UpdateTaoState, so a shake detected in this call changes the
        // tree in the same call.
        remainTime = OnLineAwardManager.Get().remainTime;
        UpdatePhoneState();
        UpdateTime(remainTime);
        UpdateYaoYaoState();
        UpdateTaoState();
    }

    /// <summary>
    /// 设置陶树的状态为默认状态 
    /// </summary>
    public void SetTaoTreeDefState()
    {
        // This also lets the glow restart: UpdateTaoState only starts it from NO_RIPE or DEFAULT,
        // so after AWARD the tree stays as it is until this runs or time remains again.
        curTaoShuState = TaoShuState.DEFAULT;
        isShaked = false;
        isShaking = false;
    }

    /// <summary>
    /// 更新电话状态
    /// </summary>
    public void UpdatePhoneState()
    {
        OnPhone();
    }

    public void UpdateTaoState()
    {
        // Branches are checked in priority order: a running countdown wins over the shake flags,
        // and the glow only starts when no shake is in progress and this is not the last award.
        if (remainTime > 0)
        {
            SetNoRipeTaoShu();
        }
        else if (isShaking)
        {
            PlayTreeAni();
        }
        else if (isShaked)
        {
            // Only the shake sequence reaches the drop animation; from any other state isShaked
            // alone does nothing.
            if (curTaoShuState == TaoShuState.SHAKEING || curTaoShuState == TaoShuState.SHAKED)
            {
                PlayTaoDownAni();
            }
        }
        else if (!isShaking && !isShaked && !OnLineAwardManager.m_LastOnLineAward)
        {
            if (curTaoShuState == TaoShuState.NO_RIPE || curTaoShuState == TaoShuState.DEFAULT)
            {
                PlayTaoFaGuangAni();
            }
        }
    }

    /// <summary>
    ///  设置陶树未成熟的状态
    /// </summary>
    public void SetNoRipeTaoShu()
    {
        // The guard makes the reset to the default look happen only once, when the state first
        // changes.
        if (curTaoShuState != TaoShuState.NO_RIPE)
        {
            curTaoShuState = TaoShuState.NO_RIPE;
            DefaultTaoshuShow();
        }
    }

    /// <summary>
    /// 播放跑树的动画
    /// </summary>
    public void PlayTreeAni()
    {
        // Guarded so the tree animation is set up on entry and not restarted on every update while
        // the shake goes on.
        if (curTaoShuState != TaoShuState.SHAKEING)
        {
            curTaoShuState = TaoShuState.SHAKEING;

            FaguangTao.active = false;
            DownTao.active = false;

            TaoTree.GetComponent<UISprite>().spriteName = "tree_1";
            TaoTree.transform.localScale = taoTreeScale;

            FaguangTao.GetComponent<UISpriteAnimation>().enabled = false;
            TaoTree.GetComponent<UISpriteAnimation>().enabled = true;
            DownTao.GetComponent<UISpriteAnimation>().enabled = false;
        }
    }

    /// <summary>
    /// 播放掉落动画
    /// </summary>
    public void PlayTaoDownAni()
    {
        // The setup block runs once on entering SHAKED; the frame check below runs on every call
        // so it catches the drop animation at its down_7 frame.
        if (curTaoShuState != TaoShuState.SHAKED)
        {
            curTaoShuState = TaoShuState.SHAKED;

            FaguangTao.active = false;

            DownTao.active = true;
            DownTao.GetComponent<UISprite>().spriteName = "down_1";

            TaoTree.GetComponent<UISprite>().spriteName = "tree_1";

            TaoTree.transform.localScale = taoTreeScale;

            FaguangTao.GetComponent<UISpriteAnimation>().enabled = false;
            TaoTree.GetComponent<UISpriteAnimation>().enabled = false;
            DownTao.GetComponent<UISpriteAnimation>().enabled = true;
        }

        // Reaching down_7 ends the sequence: the state becomes AWARD and both flags clear, so
        // UpdateTaoState stops calling this method and the claim is sent once for this shake.
        if (downTaoSprite.spriteName.Equals("down_7"))
        {
            curTaoShuState = TaoShuState.AWARD;
            isShaked = false;
            isShaking = false;
            DefaultTaoshuShow();
            //向服务器发送消息 去领取奖励
            SendMessage();
        }
    }

    /// <summary>
    /// <Transform>陶树会变大 所以这时候需要重新赋值
    /// 初始化陶树状态
    /// </summary>
    public void DefaultTaoshuShow()
    {
        // Puts all three objects back on their first frames with animations stopped and the stored
        // scales applied.
        DownTao.active = false;
        DownTao.GetComponent<UISprite>().spriteName = "down_1";
        DownTao.GetComponent<UISpriteAnimation>().enabled = false;

        FaguangTao.active = true;
        FaguangTao.GetComponent<UISprite>().spriteName = "shuTao_1"; ;
        FaguangTao.transform.localScale = shuTaoScale;
        FaguangTao.GetComponent<UISpriteAnimation>().enabled = false;

        TaoTree.GetComponent<UISprite>().spriteName = "tree_1";
        TaoTree.transform.localScale = taoTreeScale;
        TaoTree.GetComponent<UISpriteAnimation>().enabled = false;
    }


    /// <summary>
    ///  播放陶树发光的动画 只有倒计时为0的时候 并且 今天的领奖次数-1 >= 0的时候才能摇出金盘子
    /// </summary>
    public void PlayTaoFaGuangAni()
    {
        // Entering RIPE is what lets OnPhone and OnPC start a shake; only FaguangTao animates in
        // this state.
        if (curTaoShuState != TaoShuState.RIPE)
        {
            curTaoShuState = TaoShuState.RIPE;

            FaguangTao.active = true;
            DownTao.active = false;

            FaguangTao.GetComponent<UISprite>().spriteName = "shuTao_1";

            FaguangTao.GetComponent<UISpriteAnimation>().enabled = true;//播放树上陶树的动画
            TaoTree.GetComponent<UISpriteAnimation>().enabled = false;
            DownTao.GetComponent<UISpriteAnimation>().enabled = false;
        }

    }

    /// <summary>
    /// 更新摇摇棒的状态
    /// </summary>
    public void UpdateYaoYaoState()
    {
        // The shake hint shows only when the countdown is at or below zero, no shake is running or
        // finishing, and this is not the last award.
        if (remainTime > 0 || isShaking || isShaked || OnLineAwardManager.m_LastOnLineAward)
        {
            YaoyaoSprite.active = false;
        }
        else
        {
            YaoyaoSprite.active = true;
        }

        if (OnLineAwardManager.m_LastOnLineAward) //最后一次领取奖励
        {
            // Checked first so the panel and the next-time sprite are only switched when the
            // panel's state has to change.
            if (TimePanel.active)
            {
                TimePanel.active = false;
                xiacilingqushijianSprite.active = false;
            }

        }
        else
        {
            if (!TimePanel.active)
            {
                TimePanel.active = true;
                xiacilingqushijianSprite.active = true;
            }

        }
    }

    #endregion

    private void SetLabelObj()
    {
        hourLabel = TimePanel.transform.Find("HourTime").GetComponent<UILabel>();
        minLabel = TimePanel.transform.Find("MinuteTime").GetComponent<UILabel>();
        secondLabel = TimePanel.transform.Find("SecondTime").GetComponent<UILabel>();
    }

    //向服务器发送消息 领取奖励
    private OnLineAwardResultMsg m_RecvOnLineAwardResultMsg;
    /// <summary>
    /// Creates the result message on first use and reuses the same object for every later claim.
    /// </summary>
    public void SendMessage()
    {
        if (m_RecvOnLineAwardResultMsg == null)
        {
            m_RecvOnLineAwardResultMsg = new OnLineAwardResultMsg();
        }
        m_RecvOnLineAwardResultMsg.Send();
    }

    /// <summary>
    /// Acceleration from the previous OnPhone call, replaced at the end of every call whatever the
    /// tree state.
    /// </summary>
    private Vector3 accelerationStart = Vector3.zero;
    #region 摇晃手机和电脑
    public void OnPhone()
    {
        if (curTaoShuState == TaoShuState.RIPE)
        {
            // Compares this call's acceleration with the previous one: a squared change of at
            // least 1, such as (0,0,-1) to (0,1,-1), starts a shake, and a smaller change while
            // SHAKEING ends it.
            if ((Input.acceleration - accelerationStart).sqrMagnitude >= 1)
            {
                isShaking = true;
                isShaked = false;
            }
        }
        else if (curTaoShuState == TaoShuState.SHAKEING)
        {
            if ((Input.acceleration - accelerationStart).sqrMagnitude < 1)
            {
                isShaking = false;
                isShaked = true;
            }
        }

        //记录这次加速度
        accelerationStart = Input.acceleration;

    }

    public void OnPC()
    {

        // Keyboard form of OnPhone: holding A while RIPE starts the shake and releasing A while
        // SHAKEING ends it; the release branch is reached because GetKey is already false in the
        // frame GetKeyUp is true.
        if (Input.GetKey(KeyCode.A))
        {
            if (curTaoShuState == TaoShuState.RIPE)
            {
                isShaking = true;
                isShaked = false;
            }
        }
        else if (Input.GetKeyUp(KeyCode.A))
        {
            if (curTaoShuState == TaoShuState.SHAKEING)
            {
                isShaking = false;
                isShaked = true;
            }
        }
    }
    #endregion

    /// <summary>
    /// 更新时间
    /// </summary>
    /// <param name="relTime"></param>
    /// <returns></returns>
    public void UpdateTime(int relTime)
    {
        string hourStr = string.Empty;
        string minuteStr = string.Empty;
        string secondStr = string.Empty;
        int hourKey = 0;
        // Splits seconds into zero-padded parts: 3725 gives 3725/3600 = 1 as "01", (3725 -
        // 3600)/60 = 2 as "02" and 3725 % 60 = 5 as "05"; hours of 100 or more keep all their
        // digits.
        if (relTime / 3600 < 10)
        {
            hourStr = "0" + relTime / 3600;

        }
        else
        {
            hourStr = string.Empty + relTime / 3600;
        }

        hourKey = relTime / 3600;
        if ((relTime - hourKey * 3600) / 60 < 10)
        {
            minuteStr = "0" + (relTime - hourKey * 3600) / 60;
        }
        else
        {
            minuteStr = string.Empty + (relTime - hourKey * 3600) / 60;
        }
        if (relTime % 60 < 10)
        {
            secondStr = "0" + relTime % 60;
        }
        else
        {
            secondStr = string.Empty + relTime % 60;
        }

        if (hourLabel != null)
        {
            hourLabel.text = string.Empty + hourStr;
        }
        if (minLabel != null)
        {
            minLabel.text = string.Empty + minuteStr;
        }
        if (secondLabel != null)
        {
            secondLabel.text = string.Empty + secondStr;
        }
    }


    #region 触发事件
    private void CloseOnLineAward()
    {
        // Hides the whole online award board through its manager.
        OnLineAwardManager.Get().Show(false);
    }
    #endregion
}
