/*
 * Drives the training board for one target, either the player (id -1) or a general from the
 * player's dictionary. Show(int) validates the target, fills the shared NewTrainData and opens the
 * board. newTrainState decides what the buttons do. In NORMAL, OK checks for the training item
 * and, in money mode, yuanbao before sending a try request, and give-up closes the board. After
 * ShowTrainAttr switches the state to TRAINING, OK sends a save and give-up sends a discard.
 * Closing the board resets the state and clears the data.
 */
using System;
using UnityEngine;

public class NewTrainManager : UIBase
{
    static NewTrainManager m_Manager = null;
    public NewTrainData m_newtrainData = null;
    public NewTrainBroad m_newtrainBroad = null;
    bool neednotice = true;//是否需要提醒
    public NewTrainManager()
    { }
    public static NewTrainManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new NewTrainManager();
        }
        return m_Manager;
    }
    public override void Init()
    {
        m_Name = "NewTrainManager";
        m_SrcName = "NewTrainBroad";
        m_newtrainData = new NewTrainData();
        // Both costs are read once, at Init, from the globalconf table; Convert.ToInt32 throws if
        // the stored text is not numeric.
        m_newtrainData.itemybcost = Convert.ToInt32(TableManager.Get().GetTableFrom("globalconf").GetIniData("PeiYangDanPrice", "Value"));
        m_newtrainData.moneytrainybcost = Convert.ToInt32(TableManager.Get().GetTableFrom("globalconf").GetIniData("SuperPeiYangPrice", "Value"));

        new PriorityUI(this, PriorityType.PRIOR_PARTNER, WeightType.WEIGHT_TWO, true);
    }
    public override void Show(bool isShow)
    {
        //新手引导·隐藏新手引导面板.
        if (isShow)
        {
            // The guide panel is hidden only at these two guide steps.
            if (GameMain.m_sGameMain.m_Me.m_Data.m_iNewComerIndex == 32 || GameMain.m_sGameMain.m_Me.m_Data.m_iNewComerIndex == 26)
            {
                NewComerGuideManager.Get().Show(false);
            }
        }
        //隐藏其他界面
        PrioritySet(isShow);

        if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;
            //加载UI
            EUI.Get().Load(m_SrcName);
        }
        if (m_newtrainBroad != null)
        {
            // Every show or hide with a board present returns the state to NORMAL, so a pending
            // unsaved result no longer steers the buttons.
            m_newtrainData.newTrainState = NewTrainState.NORMAL;
            m_newtrainBroad.gameObject.SetActiveRecursively(isShow);
            if (isShow)
            {
                m_newtrainBroad.SetValue();
            }
            else
            {

                //开启英雄预览
                if (GeneralManager.Get().m_Broad != null && GeneralManager.Get().m_Broad.gameObject.active)
                {
                    // Reopens the general board's info panel on the target that was being trained,
                    // so closing returns there.
                    GeneralManager.Get().m_Broad.ShowInfoPanel(true, EM_GENERALTAG.TAG_GENERAL);
                    GeneralManager.Get().m_Broad.SelectPartner(m_newtrainData.curDestId);
                }
                // The roll is forgotten once the board is closed.
                m_newtrainData.Clear();
            }
        }
    }
    public void Show(int trainId)
    {
        // -1 means the player, with type 0 and the player's own potential points. Any other id
        // must be a general in the dictionary whose m_byIsArrange is not 1. Otherwise a flow
        // message is shown and the board is not opened.
        if (trainId == -1)
        {
            m_newtrainData.curDestType = 0;
            m_newtrainData.curDestPotential = GameMain.m_sGameMain.m_Me.m_PlayerData.m_iPotentialPoint;
        }
        else
        {
            DataGeneral general;
            if (!GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic.TryGetValue(trainId, out general))
            {
                //不存在
                ScreenFlowWordMgr.Get().Add(10140);
                return;
            }
            if (general.m_byIsArrange == 1)
            {
                ScreenFlowWordMgr.Get().Add(10168);
                return;
            }
            m_newtrainData.curDestType = 6;
            m_newtrainData.curDestPotential = general.m_iPotentialPoint;

        }
        // Stored only after validation, so a rejected id leaves the previous target in place.
        m_newtrainData.curDestId = trainId;
        Show(true);
    }

    public void ShowTrainAttr(int destid, int addhp, int addattack, int adddef, int addroar)
    {
        m_newtrainData.newTrainState = NewTrainState.TRAINING;//培养后状态设置

        // A result for another target still sets TRAINING but leaves the four gains and the board
        // untouched.
        if (m_newtrainData.curDestId == destid)
        {
            // Slots 0 to 3 hold the hp, attack, defence and roar gains, in that order.
            m_newtrainData.trainAddData[0] = addhp;
            m_newtrainData.trainAddData[1] = addattack;
            m_newtrainData.trainAddData[2] = adddef;
            m_newtrainData.trainAddData[3] = addroar;
            if (m_newtrainBroad != null)
            {
                m_newtrainBroad.ShowTrainAttr();
            }
        }
    }
    public void ShowNewAttr(int destid)
    {
        //保存后设置
        m_newtrainData.newTrainState = NewTrainState.NORMAL;
        if (m_newtrainBroad != null && destid == m_newtrainData.curDestId)
        {
            m_newtrainBroad.SetUpNotVisible();
        }
    }

    public void CheckCondition()
    {
        // At least one training item must be in the bag in either operation mode.
        if (BagManager.Get().GetTypeItemCountInBag(m_newtrainData.itemid) < 1)
        {
            ScreenFlowWordMgr.Get().Add(20026);
            return;
        }

        if (m_newtrainData.operateType == NewTrainOperateType.TRAINOPERATETYPE_MONEY)
        {
            if (GameMain.m_sGameMain.m_Me.GetYuanBao()  < m_newtrainData.moneytrainybcost)
            {
                ScreenFlowWordMgr.Get().YuanBaoBuZu();
                return;
            }

        }

        SendTrain();

    }
    void SendTrain()
    {
        SendNM_SPC_NEWTRAINTRY m = new SendNM_SPC_NEWTRAINTRY();
        m.iDestRoleId = m_newtrainData.curDestId;
        m.iDestRoleType = m_newtrainData.curDestType;
        m.iOperateType = (byte)m_newtrainData.operateType;
        m.Send();
    }
    public void SendSaveTrain(byte issave)
    {
        SendNM_SPC_NEWTRAINSAVE m = new SendNM_SPC_NEWTRAINSAVE();
        m.iDestRoleID = m_newtrainData.curDestId;
        m.isSave = issave;
        m.Send();

        m_newtrainData.newTrainState = NewTrainState.NORMAL;
        // Only a discard (0) hides the result area here. After a save (1), ShowNewAttr hides it
        // for the current target.
        if (issave == 0)
        {
            m_newtrainBroad.SetUpNotVisible();//隐藏界面
        }
    }
    public void DealOkBtn()
    {
        if (m_newtrainData.newTrainState == NewTrainState.NORMAL)
        {
            CheckCondition();
        }
        else
        {
            //确认保存
            SendSaveTrain(1);
        }
    }
    public void DealGiveupBtn()
    {
        if (m_newtrainData.newTrainState == NewTrainState.NORMAL)
        {
            //取消培养
            Show(false);
        }
        else if (m_newtrainData.newTrainState == NewTrainState.TRAINING)
        {
            SendSaveTrain(0);
        }
    }
    public void UpdatePotentialLabel()
    {
        if (m_newtrainBroad != null)
        {
            m_newtrainBroad.UpdatePotentialLabel();
        }
    }
    public void UpdateDanLabel()
    {
        if (m_newtrainBroad != null)
        {
            m_newtrainBroad.UpdateDanLabel();
        }
    }
}
