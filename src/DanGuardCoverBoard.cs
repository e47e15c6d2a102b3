/*
 * A two-part panel: a summary block plus one of four cover panels, picked by the sweep state held
 * in DanGuardCoverManager's m_danGuardData. Start registers the board with the manager, styles
 * sprites from the shared background atlas, fills fixed texts and runs UpdateUI once. UpdateUI
 * refreshes the buff display and the summary labels, then activates one of Cover1Obj to Cover3Obj
 * by m_sweepState; Cover4Obj appears only through ShowCover4(true). The private action methods
 * check player level, remaining times, stage numbers, VIP level and YuanBao before they show a
 * notice, open a confirm popup or send a message.
 */
using UnityEngine;
using System.Collections.Generic;
using StepData;

public class DanGuardCoverBoard : MonoBehaviour {

    /// <summary>
    /// Start points every sprite in these four lists at the shared public background atlas and
    /// gives each list one fixed sprite name.
    /// </summary>
    public List<UISprite> bgList = new List<UISprite>();
    public List<UISprite> fengexianList = new List<UISprite>();
    public List<UISprite> huawendituList = new List<UISprite>();
    public List<UISprite> huawenList = new List<UISprite>();
    public UISprite tagSprite;
    public UISprite closeSprite;
    public UISprite buffSprite;

    /// <summary>
    /// UpdateDoubleBuffUI fills either these three labels or m_buffinfoLabel, never both, and
    /// empties the others.
    /// </summary>
    public UILabel m_buffLabel0;
    public UILabel m_buffLabel1;
    public UILabel m_buffLabel2;
    public UILabel m_buffinfoLabel;

    public UILabel m_BestStageLabel;
    public UILabel m_RemainGuardTimesLabel;
    public UILabel m_sweepTimeLabel;
    /// <summary>
    /// Start fills these six with fixed dictionary texts; labels 2, 4 and 6 share the same entry,
    /// 50036.
    /// </summary>
    public UILabel m_cover0Label1;
    public UILabel m_cover0Label2;
    public UILabel m_cover0Label3;
    public UILabel m_cover0Label4;
    public UILabel m_cover0Label5;
    public UILabel m_cover0Label6;
    public UILabel m_cover1Label;
    public UILabel m_cover2Label;
    public UILabel m_cover3Label;
    public UILabel m_cover4Label;
    public UILabel m_BestStageLevelLabel;
    public UILabel m_PassLevelLabel;

    public GameObject m_PassButton;

    /// <summary>
    /// After UpdateUI, or ShowCover4(true), at most one of these four panels is active.
    /// </summary>
    public GameObject Cover1Obj;
    public GameObject Cover2Obj;
    public GameObject Cover3Obj;
    public GameObject Cover4Obj;
    public UISlider m_sweepSlider;

    public UITexture m_danluTexture;

    /// <summary>
    /// Registers the board with the manager before any refresh. SetFont runs before UpdateUI, so
    /// labels have their font when UpdateUI first fills them.
    /// </summary>
    void Start() {
        DanGuardCoverManager.Get().m_coverBoard = this;
        GameUI.Get().m_GameList.Add(DanGuardCoverManager.Get());

        for (int i = 0; i < bgList.Count; i++) {
            bgList[i].atlas = GameUI.Get().m_PubBGAtlas;
            bgList[i].spriteName = "bg";
            // The match is by substring, so a sprite named "bg10" or "bg21" gets m_BGColor2 just
            // as "bg1" does. Every other name gets m_BGColor1.
            if (bgList[i].name.Contains("1") || bgList[i].name.Contains("2")) {
                bgList[i].color = GameUI.Get().m_BGColor2;
            }
            else {
                bgList[i].color = GameUI.Get().m_BGColor1;
            }
        }
        for (int i = 0; i < fengexianList.Count; i++) {
            fengexianList[i].atlas = GameUI.Get().m_PubBGAtlas;
            fengexianList[i].spriteName = "fengexian";
        }
        for (int i = 0; i < huawendituList.Count; i++) {
            huawendituList[i].atlas = GameUI.Get().m_PubBGAtlas;
            huawendituList[i].spriteName = "huanwenditu";
        }
        for (int i = 0; i < huawenList.Count; i++) {
            huawenList[i].atlas = GameUI.Get().m_PubBGAtlas;
            huawenList[i].spriteName = "huawen";
            // MakePixelPerfect resizes each pattern sprite to its native pixel size, so the sprite
            // is not stretched to the widget's old size.
            huawenList[i].MakePixelPerfect();
        }

        tagSprite.atlas = GameUI.Get().m_PubBGAtlas;
        tagSprite.spriteName = "tag1";
        closeSprite.atlas = GameUI.Get().m_PubBGAtlas;
        closeSprite.spriteName = "guanbi";
        closeSprite.MakePixelPerfect();

        Transform tempTrf = this.transform.Find("Background/Sprite (huodongjianjie)");
        tempTrf.localScale = new Vector3(111, 33, 1);

        // Button captions are found by child path under each cover panel, so renaming those
        // children breaks these lookups.
        Cover1Obj.transform.FindChild("PassButton/Label").GetComponent<UILabel>().text = GameUI.Get().GetDicText(50041);
        Cover2Obj.transform.FindChild("Finish Button/Label").GetComponent<UILabel>().text = GameUI.Get().GetDicText(50042);
        Cover3Obj.transform.FindChild("GetPrize Button/Label").GetComponent<UILabel>().text = GameUI.Get().GetDicText(50044);
        Cover4Obj.transform.FindChild("Continue Button/Label").GetComponent<UILabel>().text = GameUI.Get().GetDicText(50043);

        m_cover0Label1.text = GameUI.Get().GetDicText(50033);
        m_cover0Label2.text = GameUI.Get().GetDicText(50036);
        m_cover0Label3.text = GameUI.Get().GetDicText(50034);
        m_cover0Label4.text = GameUI.Get().GetDicText(50036);
        m_cover0Label5.text = GameUI.Get().GetDicText(50035);
        m_cover0Label6.text = GameUI.Get().GetDicText(50036);

        SetFont();
        UpdateUI();

        // Adds the Cover1 challenge button to the newcomer guide table, under entry 35 with key 4.
        NewComerGuideManager.Get().m_Dic[35].Add(4, this.transform.FindChild("Cover1/Challenge Button").gameObject);

        // Parents the board under GodRegionManager. If the region is not open, the board is hidden
        // at once, after it has already been filled.
        GodRegionManager.Get().SetParent(transform, new Vector3(), DanGuardCoverManager.Get());
        if (!GodRegionManager.Get().m_isOpen) {
            DanGuardCoverManager.Get().Show(false);
        }

    }

    void SetFont() {
        // Sends SetLabel with the font to this object and all its children. DontRequireReceiver
        // lets children without a SetLabel method be skipped without error.
        gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// If m_sweepState matches none of the three cases, no panel is switched and ShowCover1 to
    /// ShowCover3 do not run. Each case also deactivates Cover4Obj.
    /// </summary>
    public void UpdateUI() {
        DanGuardCoverManager.Get().UpdateDoubleBuffUI();
        ShowCover0();
        
        switch (DanGuardCoverManager.Get().m_danGuardData.m_sweepState) {
            case enumDanGuardSweepState.NO_SWEEP:
                Cover1Obj.SetActiveRecursively(true);
                Cover2Obj.SetActiveRecursively(false);
                Cover3Obj.SetActiveRecursively(false);
                Cover4Obj.SetActiveRecursively(false);

                ShowCover1();

                break;
            case enumDanGuardSweepState.SWEEPING:
                Cover1Obj.SetActiveRecursively(false);
                Cover2Obj.SetActiveRecursively(true);
                Cover3Obj.SetActiveRecursively(false);
                Cover4Obj.SetActiveRecursively(false);
                ShowCover2();

                break;
            case enumDanGuardSweepState.FINISH_SWEEP:
                Cover1Obj.SetActiveRecursively(false);
                Cover2Obj.SetActiveRecursively(false);
                Cover3Obj.SetActiveRecursively(true);
                Cover4Obj.SetActiveRecursively(false);

                ShowCover3();
                break;
        }
    }

    void ShowCover0() {
        m_BestStageLabel.text = GameMain.m_sGameMain.m_Me.m_Data.m_danGuardBestStage.ToString();
        m_RemainGuardTimesLabel.text = GameUI.Get().GetDicText(50037) + "  " + GameMain.m_sGameMain.m_Me.m_Data.m_danGuardTimes.ToString();
        m_BestStageLevelLabel.text = GameMain.m_sGameMain.m_Me.m_Data.m_danGuardHistoryBestStage.ToString();
        m_PassLevelLabel.text = DanGuardCoverManager.Get().m_danGuardData.m_danGuardPassStage.ToString();
        // The skip level is parsed back from the text just written from m_danGuardPassStage, so it
        // always equals the pass stage.
        DanGuardSkipAwardManager.Get().m_danGuardSkipLevel = int.Parse(m_PassLevelLabel.text);
        // Sizes the character render from the texture's current scale before the material is set
        // on m_danluTexture.
        UICharacterManager.Get().setRatio(m_danluTexture.transform.localScale.x, m_danluTexture.transform.localScale.y, 1.2f, 0f);
        m_danluTexture.enabled = true;
        m_danluTexture.material = UICharacterManager.Get().getWeapon(29001001);
        m_danluTexture.MarkAsChanged();
        LoadCommond comand = new LoadCommond(TickLoad);
        
    }

    /// <summary>
    /// The checks go one level of the path at a time and return false at the first missing level.
    /// UpdateTexture runs only once the whole chain exists.
    /// </summary>
    bool TickLoad() {
        if (GameObject.Find("RTTCamera") == null) {
            return false;
        }
        if (GameObject.Find("RTTCamera/center") == null) {
            return false;
        }
        if (GameObject.Find("RTTCamera/center/danlu_double_award(Clone)") == null) {
            return false;
        }
        UpdateTexture();
        return true;
    }

    /// <summary>
    /// Finds the effect child under the render camera and makes it active exactly when bBuff is
    /// set. If the child is absent the method does nothing, so calling it before the object loads
    /// has no effect.
    /// </summary>
    public void UpdateTexture() {
        Transform tempTrf = GameObject.Find("RTTCamera").transform.FindChild("center/danlu_double_award(Clone)/danlu_double_award/dongtian_low_tx");
        if (tempTrf == null) {
            return;
        }
        if (!DanGuardCoverManager.Get().m_danGuardData.bBuff) {
            tempTrf.gameObject.SetActive(false);
        }
        else {
            tempTrf.gameObject.SetActive(true);
        }
    }

    void ShowCover1() {
        // In the READY state the text is entry 50043, which is also the Cover4 continue button
        // caption. NORMAL and every other state show 50040.
        switch (GameMain.m_sGameMain.m_Me.m_Data.m_danStageState) {
            case enumDanStageState.ACTIVITY_DANHOUSENORMAL:
                m_cover1Label.text = GameUI.Get().GetDicText(50040);
                break;
            case enumDanStageState.ACTIVITY_DANHOUSEREADY:
                m_cover1Label.text = GameUI.Get().GetDicText(50043);
                break;
            default:
                m_cover1Label.text = GameUI.Get().GetDicText(50040);
                break;
        }
    }

    void ShowCover2() {
        string temp = GameUI.Get().GetDicText(10553);
        // The format gets beginlevel as {0} and endlevel as {1}.
        m_cover2Label.text = string.Format(temp, DanGuardCoverManager.Get().m_danGuardData.beginlevel, DanGuardCoverManager.Get().m_danGuardData.endlevel);

        UpdateSweepTime();
    }
    public void UpdateSweepTime() {
        // The cast applies to remaintime alone, so any fraction is dropped before the multiply: a
        // remaintime of 12.7 passes 12 × 1000 = 12000.
        m_sweepTimeLabel.text = BufferBroad.Get().TimeFormat((int)DanGuardCoverManager.Get().m_danGuardData.remaintime * 1000);
        // The bar is remaining time over total time, so it shrinks as remaintime falls.
        m_sweepSlider.sliderValue = DanGuardCoverManager.Get().m_danGuardData.remaintime / DanGuardCoverManager.Get().m_danGuardData.totaltime;
    }
    void ShowCover3() {
        string temp = GameUI.Get().GetDicText(10558);
        m_cover3Label.text = string.Format(temp, DanGuardCoverManager.Get().m_danGuardData.beginlevel, DanGuardCoverManager.Get().m_danGuardData.endlevel);
    }
    /// <summary>
    /// The label text always refreshes. The panels switch only when show is true, so the default
    /// call updates the text while another panel stays visible.
    /// </summary>
    public void ShowCover4(bool show = false) {
        string temp = GameUI.Get().GetDicText(10559);
        m_cover4Label.text = string.Format(temp, DanGuardCoverManager.Get().m_danGuardData.endlevel);
        if (show) {
            Cover1Obj.SetActiveRecursively(false);
            Cover2Obj.SetActiveRecursively(false);
            Cover3Obj.SetActiveRecursively(false);
            Cover4Obj.SetActiveRecursively(true);
        }

    }

    /// <summary>
    /// Players below activeLevel are stopped first. The remaining-times check applies only in the
    /// NORMAL state, and it tests == 0, so a negative count passes here.
    /// </summary>
    void BeginChallenge() {
        if (GameMain.m_sGameMain.m_Me.GetLevel() < DanGuardCoverManager.Get().m_danGuardData.activeLevel) {
            ScreenFlowWordMgr.Get().Add(string.Format(GameUI.Get().GetDicText(12536), DanGuardCoverManager.Get().m_danGuardData.activeLevel), 0);
            return;
        }
        if (GameMain.m_sGameMain.m_Me.m_Data.m_danStageState == enumDanStageState.ACTIVITY_DANHOUSENORMAL) {
            if (GameMain.m_sGameMain.m_Me.m_Data.m_danGuardTimes == 0) {
                ScreenFlowWordMgr.Get().Add(10179);
                return;
            }
        }

        // In the NORMAL state the helper list is requested first, with SendChallengeMsg as the
        // callback. In other states any stored helper info is cleared and the message goes out at
        // once.
        if (IsStartFromStage1()) {
            HelpfulPartnerManager.Get().SendApplyHelpfulList(SendChallengeMsg, BP_MAP_TYPE.MAP_TYPE_DANHOUSE);
        } else {
            HelpfulPartnerManager.Get().m_Data.ClearHelpfulSpcInfo();
            SendChallengeMsg();
        }
    }

    void SendChallengeMsg() {
        SeReDanGuardChallengeMsg seMsg = new SeReDanGuardChallengeMsg();
        // This board sends iErrorId 0; DanGuardPrepareBoard sends the same message type with 1.
        seMsg.iErrorId = 0;
        seMsg.Send();

        Close();
    }

    /// <summary>
    /// Always hides the region panel. The scene changes only when the current map is the danhouse
    /// map.
    /// </summary>
    void Close() {
        GodRegionManager.Get().Show(false);
        if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_DANHOUSE) {
            GameMain.m_sGameMain.RequestChangeScene(SceneConfig.DANLU_AWARD_PREPARE_SCENE, false);
        }
    }
    /// <summary>
    /// Does nothing once bBuff is set. The YuanBao check runs before the popup, and
    /// SendDoubleBuffMsg is wired as the popup's second-button callback.
    /// </summary>
    void DoublePrizeBuff() {
        if (!DanGuardCoverManager.Get().m_danGuardData.bBuff) {
            if (GameMain.m_sGameMain.m_Me.GetYuanBao() < DanGuardCoverManager.Get().m_danGuardData.m_danGuardBuffCost) {
                ScreenFlowWordMgr.Get().YuanBaoBuZu();
                return;
            }
            string temp = GameUI.Get().GetDicText(10556);
            Deploy _para = new Deploy();
            _para.m_bIsFoibidOtherOperate = true;
            _para.m_sCenterNotice = string.Format(temp, DanGuardCoverManager.Get().m_danGuardData.m_danGuardBuffCost);
            _para.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
            _para.m_sButText1 = GameUI.Get().GetDicText(25016);
            _para.m_sButText2 = GameUI.Get().GetDicText(25017);
            _para.m_Function2 = SendDoubleBuffMsg;
            Popbox2Manager.Get().Show(_para, true);
        }
    }

    void SendDoubleBuffMsg(bool b = false) {
        SeReDanGuardBuffMsg msg = new SeReDanGuardBuffMsg();
        msg.Send();
    }

    /// <summary>
    /// Ends with UpdateTexture so the effect child matches the same bBuff value as the labels and
    /// sprite.
    /// </summary>
    public void UpdateDoubleBuffUI() {
        if (!DanGuardCoverManager.Get().m_danGuardData.bBuff) {
            buffSprite.spriteName = "dianjikaiqi";
            m_buffLabel0.text = GameUI.Get().GetDicText(50046);
            m_buffLabel1.text = GameUI.Get().GetDicText(50047);
            m_buffLabel2.text = GameUI.Get().GetDicText(50049);
            m_buffinfoLabel.text = string.Empty;
        }
        else {
            buffSprite.spriteName = "yikaiqi";
            m_buffLabel0.text = string.Empty;
            m_buffLabel1.text = string.Empty;
            m_buffLabel2.text = string.Empty;
            m_buffinfoLabel.text = GameUI.Get().GetDicText(50048);
        }
        UpdateTexture();
    }

    /// <summary>
    /// In READY, sweeping is refused when the current stage is past the pass stage. In NORMAL it
    /// needs remaining times above 0 and a pass stage above 0, and may request the helper list
    /// first. Any other state does nothing.
    /// </summary>
    void BeginSweep() {
        if (GameMain.m_sGameMain.m_Me.m_Data.m_danStageState == enumDanStageState.ACTIVITY_DANHOUSEREADY) {
            if (DanGuardCoverManager.Get().m_danGuardData.m_iCurrentStageNo > DanGuardCoverManager.Get().m_danGuardData.m_danGuardPassStage) {
                ScreenFlowWordMgr.Get().Add(10557);
                return;
            }
            else {
                SendSweepMsg();
            }

        }
        else if (GameMain.m_sGameMain.m_Me.m_Data.m_danStageState == enumDanStageState.ACTIVITY_DANHOUSENORMAL) {
            if (GameMain.m_sGameMain.m_Me.m_Data.m_danGuardTimes <= 0) {
                ScreenFlowWordMgr.Get().Add(10179);
                return;
            }
            else {
                if (DanGuardCoverManager.Get().m_danGuardData.m_danGuardPassStage <= 0) {
                    ScreenFlowWordMgr.Get().Add(12565);
                    return;
                }
                else {
                    if (IsStartFromStage1()) {
                        HelpfulPartnerManager.Get().SendApplyHelpfulList(SendSweepMsg, BP_MAP_TYPE.MAP_TYPE_DANHOUSE);
                    } else {
                        SendSweepMsg();
                    }
                }
            }
        }
    }

    void SendSweepMsg() {
        SeReDanGuardSweepMsg msg = new SeReDanGuardSweepMsg();
        msg.Send();
    }

    /// <summary>
    /// Uses the same gates as BeginSweep but ends in JudgeFinishSweepCondition; the READY branch
    /// does not check remaining times.
    /// </summary>
    void SweepFinish() {
        if (GameMain.m_sGameMain.m_Me.m_Data.m_danStageState == enumDanStageState.ACTIVITY_DANHOUSEREADY) {
            if (DanGuardCoverManager.Get().m_danGuardData.m_iCurrentStageNo > DanGuardCoverManager.Get().m_danGuardData.m_danGuardPassStage) {
                ScreenFlowWordMgr.Get().Add(10557);
                return;
            }
            else {
                JudgeFinishSweepCondition();
            }

        }
        else if (GameMain.m_sGameMain.m_Me.m_Data.m_danStageState == enumDanStageState.ACTIVITY_DANHOUSENORMAL) {
            if (GameMain.m_sGameMain.m_Me.m_Data.m_danGuardTimes <= 0) {
                ScreenFlowWordMgr.Get().Add(10179);
                return;
            }
            else {
                if (DanGuardCoverManager.Get().m_danGuardData.m_danGuardPassStage <= 0) {
                    ScreenFlowWordMgr.Get().Add(12565);
                    return;
                }
                else {
                    JudgeFinishSweepCondition();
                }
            }
        }
    }

    void JudgeFinishSweepCondition() {
        // At or above m_VipPassLevel the sweep finishes with no charge; below it a cost popup is
        // shown first.
        if (GameMain.m_sGameMain.m_Me.GetVipLv() >= DanGuardCoverManager.Get().m_danGuardData.m_VipPassLevel) {
            SeReDanGuardFinishSweepMsg msg = new SeReDanGuardFinishSweepMsg();
            msg.Send();
        }
        else {
            ShowFinishSweepNotice();
        }
    }

    void ShowFinishSweepNotice() {
        // Counts stages from the current one to the pass stage inclusive, times the per-stage
        // cost. For example, pass 20, current 15 and a cost of 10 give (20 - 15 + 1) × 10 = 60.
        int yuanbaoCost = (DanGuardCoverManager.Get().m_danGuardData.m_danGuardPassStage - DanGuardCoverManager.Get().m_danGuardData.m_iCurrentStageNo + 1) * DanGuardCoverManager.Get().m_danGuardData.m_danGuardPassStageCost;
        string temp = GameUI.Get().GetDicText(10549);
        Deploy _para = new Deploy();
        _para.m_bIsFoibidOtherOperate = true;
        _para.m_sCenterNotice = string.Format(temp, yuanbaoCost);
        _para.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
        _para.m_sButText1 = GameUI.Get().GetDicText(25016);
        _para.m_sButText2 = GameUI.Get().GetDicText(25017);
        _para.m_Function2 = SendFinishSweepMsg;
        Popbox2Manager.Get().Show(_para, true);
    }

    void SendFinishSweepMsg(bool b = false) {
        // The cost is recomputed when the button is pressed, so it uses the stage values of that
        // moment rather than those shown in the popup. The message is sent only if YuanBao covers
        // it.
        int yuanbaoCost = (DanGuardCoverManager.Get().m_danGuardData.m_danGuardPassStage - DanGuardCoverManager.Get().m_danGuardData.m_iCurrentStageNo + 1) * DanGuardCoverManager.Get().m_danGuardData.m_danGuardPassStageCost;
        if (GameMain.m_sGameMain.m_Me.GetYuanBao() >= yuanbaoCost) {
            SeReDanGuardFinishSweepMsg msg = new SeReDanGuardFinishSweepMsg();
            msg.Send();
        }
        else {
            ScreenFlowWordMgr.Get().YuanBaoBuZu();
            return;
        }
    }
    /// <summary>
    /// Only FINISH_SWEEP sends the award request; the other two states show their own notice
    /// instead.
    /// </summary>
    void GetPrize() {
        switch (DanGuardCoverManager.Get().m_danGuardData.m_sweepState) {
            case enumDanGuardSweepState.NO_SWEEP:
                ScreenFlowWordMgr.Get().Add(10547);
                break;
            case enumDanGuardSweepState.SWEEPING:
                ScreenFlowWordMgr.Get().Add(10548);
                break;
            case enumDanGuardSweepState.FINISH_SWEEP:
                SeReDanGuardSweepAwardMsg msg = new SeReDanGuardSweepAwardMsg();
                msg.Send();
                break;
        }
    }

    /// <summary>
    /// True only in the NORMAL state; it decides whether challenge and sweep go through the helper
    /// list request.
    /// </summary>
    private bool IsStartFromStage1() {
        if (GameMain.m_sGameMain.m_Me.m_Data.m_danStageState == enumDanStageState.ACTIVITY_DANHOUSENORMAL) {
            return true;
        }
        return false;
    }

}
