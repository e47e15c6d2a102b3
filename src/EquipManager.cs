/*
 * Manages the equipment board and a repeated-strengthen mode. Turning the mode on through
 * m_IsContinueSendQiangHuaMsg zeroes the press count, enables m_BoxCollider and starts the shared
 * timer. Turning it off disables the collider and stops the timer, and reading the flag turns it
 * off once the count passes 9. Show loads the board once, reads a VIP level from the globalconf
 * table on that first call, and turns the mode off on every call once the board exists.
 */
using UnityEngine;

public class EquipManager : UIBase 
{
    private static EquipManager m_Manager;
    public EquipBroad m_EquipBroad;

    public int m_ShowSceneType = 0; 

    public bool m_DontShowTip = false;

    //连打数目存储
    public ETimer m_ContinueSendMsgSpaceTimer;
    public BoxCollider m_BoxCollider;
    private bool isContinueSendQiangHuaMsg = false;

    /// <summary>
    /// Reading has a side effect: once m_ContinueQiangHuaNum reaches 10, the getter assigns false,
    /// which also zeroes the count, disables the collider and stops the timer, so the read returns
    /// false.
    /// </summary>
    public bool m_IsContinueSendQiangHuaMsg
    {
        get 
        {
            if (m_ContinueQiangHuaNum > 9)
            {
                m_IsContinueSendQiangHuaMsg = false;
            }

            return isContinueSendQiangHuaMsg; 
        }
        set 
        { 
            isContinueSendQiangHuaMsg = value;
            // Every assignment, true or false, restarts the count at 0.
            m_ContinueQiangHuaNum = 0;
            if (m_BoxCollider != null)
            {
                m_BoxCollider.enabled = isContinueSendQiangHuaMsg;
            }

            // Uses the timer created in Init, so Init must run before this setter is used; the
            // timer is reset first and then started or stopped.
            EquipManager.Get().m_ContinueSendMsgSpaceTimer.Reset();
            if (isContinueSendQiangHuaMsg == true)
            {
                //强化按钮启动计时器
                EquipManager.Get().m_ContinueSendMsgSpaceTimer.Start();
            }
            else
            {
                EquipManager.Get().m_ContinueSendMsgSpaceTimer.Stop();
            }
        }    
    }
    public int m_VipPassLevel;
    public int m_ContinueQiangHuaNum = 0;
    public static EquipManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new EquipManager();
        }

        return m_Manager;
    }

    public override void Init()
    {
        m_Name = "EquipManager";
        m_SrcName = "EquipBroad";

        m_ContinueSendMsgSpaceTimer = new ETimer();
    }

    public override void Show(bool isShow)
    {
        m_isOpen = isShow;

        if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);

            m_ShowSceneType = 0;
            // int.Parse throws if the table value is not a number; the value is read only
            // alongside the first load.
            m_VipPassLevel = int.Parse(TableManager.Get().GetTableFrom("globalconf").GetIniData("freeEqpUpdDiscountVIPLv","Value"));
        }

        if (m_EquipBroad != null)
        {
            m_EquipBroad.gameObject.SetActiveRecursively(isShow);
            
            m_IsContinueSendQiangHuaMsg = false;

            if (isShow)
            {
                m_EquipBroad.ShowScene();
            }
        }
    }

    public override void Clear()
    {
        base.Clear();

        m_ShowSceneType = 0;
        m_DontShowTip   = false;

        // Writes the backing field directly, so unlike the setter this leaves the collider, the
        // timer and the board's collider state untouched.
        isContinueSendQiangHuaMsg = false;

        if (m_EquipBroad != null)
        {
            m_EquipBroad.m_ReturnMoneySprite.enabled = false;
            m_EquipBroad.m_FastQiangHuaSprite.enabled = false;
        }

        m_ContinueQiangHuaNum = 0;
    }

}
