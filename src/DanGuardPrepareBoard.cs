/*
 * A preparation screen built from DanGuardPrepareManager's m_danGuardData. Start registers the
 * board with the manager, loads the "supply" and "npc_main" tables, styles sprites and fills fixed
 * texts, then calls InitClose. InitClose hides the board when m_iNextStageNo is 0; otherwise it
 * hides the effect popup and calls UpdateUI. UpdateUI shows the stage, supply points, three
 * percentage bars, the supply slots and the monster waves. OpenEffectIntroUI stores the chosen
 * supply id and index, and ChooseEffect reads them to check cost and state before sending the
 * supply message. BeginChallenge sends the challenge message and leaves through Close.
 */
using UnityEngine;
using System.Collections.Generic;

public class DanGuardPrepareBoard : MonoBehaviour {

    public List<UISprite> bgList = new List<UISprite>();
    public List<UISprite> huawendituList = new List<UISprite>();
    public List<UISprite> fengexianList = new List<UISprite>();
    public List<UISprite> closeSpriteList = new List<UISprite>();
    public List<UISprite> tagSpriteList = new List<UISprite>();

    /// <summary>
    /// Each entry's child sprites and labels are filled by UpdateUI by position; slot i matches
    /// entry i of the data lists.
    /// </summary>
    public List<DanGuardScript> m_supplyList = new List<DanGuardScript>();
    public List<DanGuardScript> m_monsterList = new List<DanGuardScript>();

    public UISlider m_danLifeSlider;
    public UISlider m_roleLifeSlider;
    public UISlider m_roleRageSlider;
    public UILabel m_danLifeLabel;
    public UILabel m_roleLifeLabel;
    public UILabel m_roleRageLabel;
    public UILabel m_supplyLabel;
    public UILabel m_stageLabel;
    public UILabel m_noticeLabel;

    public GameObject m_effectIntroUI;
    public Transform m_effIntroYes;
    public UISprite m_selectEffectSprite;
    public UILabel m_selectEffectLabel;

    /// <summary>
    /// Set by OpenEffectIntroUI and read by ChooseEffect, so ChooseEffect relies on a popup having
    /// been opened first.
    /// </summary>
    byte m_selectEffectId;
    byte m_selectEffectIndex = 1;

    /// <summary>
    /// Loaded in Start. UpdateUI and the popup read these tables, so they need Start to have run.
    /// </summary>
    Table supplyTable;
    Table npcTable;

    void Start() {
        DanGuardPrepareManager.Get().m_prepareBoard = this;
        GameUI.Get().m_GameList.Add(DanGuardPrepareManager.Get());

        supplyTable = TableManager.Get().GetTableFrom("supply");
        npcTable = TableManager.Get().GetTableFrom("npc_main");

        for (int i = 0; i < bgList.Count; i++) {
            bgList[i].atlas = GameUI.Get().m_PubBGAtlas;
            bgList[i].spriteName = "bg";
            if (bgList[i].name.Contains("1") || bgList[i].name.Contains("2")) {
                bgList[i].color = GameUI.Get().m_BGColor2;
            }
            else {
                bgList[i].color = GameUI.Get().m_BGColor1;
            }
        }

        for (int i = 0; i < huawendituList.Count; i++) {
            huawendituList[i].atlas = GameUI.Get().m_PubBGAtlas;
            huawendituList[i].spriteName = "huanwenditu";
        }
        for (int i = 0; i < fengexianList.Count; i++) {
            fengexianList[i].atlas = GameUI.Get().m_PubBGAtlas;
            fengexianList[i].spriteName = "fengexian";
        }
        for (int i = 0; i < closeSpriteList.Count; i++) {
            closeSpriteList[i].atlas = GameUI.Get().m_PubBGAtlas;
            closeSpriteList[i].spriteName = "guanbi";
        }
        for (int i = 0; i < tagSpriteList.Count; i++) {
            tagSpriteList[i].atlas = GameUI.Get().m_PubBGAtlas;
            tagSpriteList[i].spriteName = "tag1";
        }

        // Replaces any inspector value with the child named "Notice Label".
        m_noticeLabel = transform.FindChild("Notice Label").GetComponent<UILabel>();
        m_noticeLabel.text = GameUI.Get().GetDicText(10225);
        m_noticeLabel.color = new Color(0.765625f, 0.69803923f, 0.02745098f);

        // Indices 0 to 5 are used here, so m_monsterList needs at least six entries.
        m_monsterList[0].transform.FindChild("Bo Label").GetComponent<UILabel>().text = GameUI.Get().GetDicText(10623);
        m_monsterList[1].transform.FindChild("Bo Label").GetComponent<UILabel>().text = GameUI.Get().GetDicText(10624);
        m_monsterList[2].transform.FindChild("Bo Label").GetComponent<UILabel>().text = GameUI.Get().GetDicText(10625);
        m_monsterList[3].transform.FindChild("Bo Label").GetComponent<UILabel>().text = GameUI.Get().GetDicText(10626);
        m_monsterList[4].transform.FindChild("Bo Label").GetComponent<UILabel>().text = GameUI.Get().GetDicText(10627);
        m_monsterList[5].transform.FindChild("Bo Label").GetComponent<UILabel>().text = GameUI.Get().GetDicText(10628);

        MainManager.Get().CretaLabel("kaishitiaozhan", 0, 0, transform.FindChild("Challenge Button").gameObject, 50134, 24);
        MainManager.Get().CretaLabel("peizhi", 0, 0, transform.FindChild("General Button").gameObject, 50128, 24);

        SetFont();
        InitClose();
    }
    void SetFont() {
        gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
        // The same SetLabel name is broadcast twice, first with the font and then with a float, so
        // receivers get both calls in that order.
        gameObject.BroadcastMessage("SetLabel", -1.5f, SendMessageOptions.DontRequireReceiver);
    }
    public void InitClose() {
        // A next stage of 0 hides the board and skips UpdateUI, leaving its old values.
        if (DanGuardPrepareManager.Get().m_danGuardData.m_iNextStageNo == 0) {
            DanGuardPrepareManager.Get().Show(false);
            return;
        }
        m_effectIntroUI.SetActiveRecursively(false);
        UpdateUI();
    }
    public void UpdateUI() {
        DanGuardData data = DanGuardPrepareManager.Get().m_danGuardData;

        m_stageLabel.text = data.m_iNextStageNo.ToString();
        m_supplyLabel.text = data.m_iRemainSupplyPoint.ToString();
        // The data holds values out of 100. Dividing by 100.0f gives a float fraction, so 75
        // becomes 0.75 on the bar and "75%" on the label.
        m_danLifeSlider.sliderValue = data.m_iDanHouseLife / 100.0f;
        m_roleLifeSlider.sliderValue = data.m_iRoleLife / 100.0f;
        m_roleRageSlider.sliderValue = data.m_iRoleRage / 100.0f;
        m_danLifeLabel.text = data.m_iDanHouseLife.ToString() + "%";
        m_roleLifeLabel.text = data.m_iRoleLife.ToString() + "%";
        m_roleRageLabel.text = data.m_iRoleRage.ToString() + "%";

        // Slot i is filled only when the state list has more than i entries. SupplyState 0 shows
        // white with no tick; any other value shows gray with the tick. The cost column is "cost"
        // plus i+1, so slot 0 reads cost1. Slots past the list turn clear and show "0", and their
        // tick is left as it was.
        for (int i = 0; i < m_supplyList.Count; i++) {
            if (data.m_supplyStateList.Count > i) {
                if (data.m_supplyStateList[i].SupplyState == 0) {
                    m_supplyList[i].m_headSprite.color = Color.white;
                    m_supplyList[i].m_duigouSprite.gameObject.active = false;
                }
                else {
                    m_supplyList[i].m_headSprite.color = Color.gray;
                    m_supplyList[i].m_duigouSprite.gameObject.active = true;
                }
                m_supplyList[i].m_headSprite.spriteName = data.m_supplyStateList[i].SupplyIndex.ToString();
                m_supplyList[i].m_countLabel.text = supplyTable.GetIniData(data.m_supplyStateList[i].SupplyIndex.ToString(), "cost" + (i + 1).ToString());
            }
            else {
                m_supplyList[i].m_headSprite.color = Color.clear;
                m_supplyList[i].m_countLabel.text = "0";
            }
        }

        // Waves past the data list are blanked and their boss marker hidden. The name comes from
        // the npc_main "name" column, keyed by MonsterId.
        for (int i = 0; i < m_monsterList.Count; i++) {
            if (data.m_monsterWaveList.Count > i) {
                if (!data.m_monsterWaveList[i].IsBoss) {
                    m_monsterList[i].m_bossObj.SetActiveRecursively(false);
                }
                else {
                    m_monsterList[i].m_bossObj.SetActiveRecursively(true);
                }
                
                m_monsterList[i].m_countLabel.text = data.m_monsterWaveList[i].MonsterCount.ToString();
                m_monsterList[i].m_nameLabel.text = npcTable.GetIniData(data.m_monsterWaveList[i].MonsterId.ToString(), "name");
                
            }
            else {
                m_monsterList[i].m_countLabel.text = string.Empty;
                m_monsterList[i].m_nameLabel.text = string.Empty;
                m_monsterList[i].m_bossObj.SetActiveRecursively(false);
            }
        }
    }
    void BeginChallenge() {
        SeReDanGuardChallengeMsg seMsg = new SeReDanGuardChallengeMsg();
        seMsg.iErrorId = 1;
        seMsg.Send();
        Close();
    }
    void OpenGeneralUI() {
        GeneralManager.Get().Show(true, EM_OPENTYPE.OPEN_NORMAL);
    }
    void Close() {
        DanGuardPrepareManager.Get().Show(false);
        GameMain.m_sGameMain.RequestChangeScene(8100, false);
    }
    /// <summary>
    /// The description is formatted with the "para" column for index+1, times 100. A para of 0.15
    /// shows as 15. When SupplyState is 1, the Yes button's collider is turned off and its
    /// background grayed.
    /// </summary>
    public void OpenEffectIntroUI(byte effectindex) {
        m_selectEffectId = DanGuardCoverManager.Get().m_danGuardData.m_supplyStateList[effectindex].SupplyIndex;
        m_selectEffectIndex = effectindex;
        m_selectEffectSprite.spriteName = m_selectEffectId.ToString();
        m_selectEffectLabel.text = string.Format(EffectDesc(m_selectEffectId),System.Convert.ToDouble(supplyTable.GetIniData(m_selectEffectId.ToString(), "para"+(effectindex+1).ToString()))*100);
        if (DanGuardPrepareManager.Get().m_danGuardData.m_supplyStateList[effectindex].SupplyState == 1) {
            m_effIntroYes.collider.enabled = false;         
            m_effIntroYes.FindChild("Background").GetComponent<UISprite>().color = Color.gray;
        }
        else {
            m_effIntroYes.collider.enabled = true;
            m_effIntroYes.FindChild("Background").GetComponent<UISprite>().color = Color.white;
        }
        
        m_effectIntroUI.SetActiveRecursively(true);
    }
    void ChooseEffect() {
        // The point check comes before the already-chosen check, so a slot that is both too costly
        // and taken shows only notice 10226. The message goes out and the popup closes only when
        // both checks pass.
        if (DanGuardPrepareManager.Get().m_danGuardData.m_iRemainSupplyPoint < System.Convert.ToInt32(supplyTable.GetIniData(m_selectEffectId.ToString(), "cost" + (m_selectEffectIndex + 1).ToString()))) {
            ScreenFlowWordMgr.Get().Add(10226);
        }else if (DanGuardPrepareManager.Get().m_danGuardData.m_supplyStateList[m_selectEffectIndex].SupplyState == 1) {
            ScreenFlowWordMgr.Get().Add(10227);
        }else{
            SendDanGuardSupplyMsg msg = new SendDanGuardSupplyMsg();
            msg.iSupplyIndex = m_selectEffectIndex;
            msg.Send();

            CloseEffectIntroUI();
        }
    }
    void CloseEffectIntroUI() {
        m_effectIntroUI.SetActiveRecursively(false);
    }
    /// <summary>
    /// Ids 1 to 8 map to dictionary texts 10228 to 10235. Any other id returns an empty string,
    /// which leaves the formatted label empty.
    /// </summary>
    string EffectDesc(byte effectid) {
        string des = string.Empty;
        switch(effectid){
            case 1:
                des = GameUI.Get().GetDicText(10228);
                break;
            case 2:
                des = GameUI.Get().GetDicText(10229);
                break;
            case 3:
                des = GameUI.Get().GetDicText(10230);
                break;
            case 4:
                des = GameUI.Get().GetDicText(10231);
                break;
            case 5:
                des = GameUI.Get().GetDicText(10232);
                break;
            case 6:
                des = GameUI.Get().GetDicText(10233);
                break;
            case 7:
                des = GameUI.Get().GetDicText(10234);
                break;
            case 8:
                des = GameUI.Get().GetDicText(10235);
                break;
        }
        return des;
    }

}
