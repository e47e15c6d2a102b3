using UnityEngine;

/// <summary>
/// 主角
/// The player's own character: an ObjOther whose moves are reported to the server, with the
/// player's data collection (partners, tasks, mail...) and the item lists it fills.
/// </summary>
public class ObjMe : ObjOther
{
    public MeDataCollection m_Data = new MeDataCollection();

    public bool m_bFenShenInited;   // 已有打坐分身
    public bool m_bkicked;          // 被服务器踢下线
    public int m_SyncCount;         // 由主角同步控制的NPC数

    public ObjMe()
    {
        m_Type = OBJ_TYPE.OBJ_TYPE_ME;
        m_bSendMove = true;
    }

    /// <summary>
    /// Stands idle and makes the item lists, one per bag kind.
    /// </summary>
    public override void Init()
    {
        m_GPos = GetPosition();
        m_CurSpeedMag = m_SpeedMag;
        m_IsDead = false;

        new ObjActionCommond_ZhanLi(this);
        new AICommond_Idle(this);

        m_Data.Init();
        m_Data.InitItemList(m_ItemList);
        // The worn list holds its four slots from the start, a blank Item in each (as
        // RecvItemChangeMsg keeps them): the team points read them with nothing worn.
        for (int slot = 0; slot < 4; slot++)
        {
            Item blank = Item.GetItem(0);
            blank.index = slot;
            m_ItemList[(int)eBroadType.WHERE_EQUIP - 1].Add(blank);
        }
    }

    public void SetSkillMove(bool skillMove)
    {
        m_bSkillMove = skillMove;
    }

    /// <summary>
    /// 战斗中不能离开地图
    /// </summary>
    public bool CanLeaveMap()
    {
        return GetAIState() != OBJ_AI_STATE.STATE_ATTACK;
    }

    /// <summary>
    /// Stops fighting and walks to the transport; func runs on arrival.
    /// </summary>
    public void MoveToTransport(Vector3 pos, OnArriveFunc func, int attr)
    {
        new AICommond_Idle(this);
        MoveTo(pos, func, attr);
    }

    /// <summary>
    /// 摇杆移动: walks straight to pos when it lies on the walkable road, and tells the server.
    /// </summary>
    public void StickWalkTo(Vector3 pos)
    {
        if (IsDead() || m_bSkillMove)
        {
            return;
        }

        Vector3 target = GetStickHitPoint(pos);
        if (target.y == -10000f)
        {
            return;
        }

        // The stick asks every frame; the server hears of a new start or a goal in another cell.
        bool bSend = m_WayPointList.Count == 0
            || (int)target.x != (int)m_GPos.x || (int)target.z != (int)m_GPos.z;

        m_ArriveFunc = null;
        m_GPos = target;
        m_WayPointList.Clear();
        m_WayPointList.Add(target);

        if (GetAIState() == OBJ_AI_STATE.STATE_RIDE)
        {
            m_StateMac.ChangeState((int)OBJ_STATE.STATE_CHI_QI);
        }
        else
        {
            m_StateMac.ChangeState((int)OBJ_STATE.STATE_JING_TI);
        }

        if (bSend)
        {
            SendSPCRunMsg(target);
        }
    }

    /// <summary>
    /// The item list of this kind changed: the open board that shows it redraws.
    /// </summary>
    public void SendBroadChangeMSG(eBroadType type)
    {
        GameObject board = null;
        switch (type)
        {
            case eBroadType.WHERE_CARRY:
                board = BagItemMsg.bagForMSG;
                break;
            case eBroadType.WHERE_EQUIP:
                board = BagItemMsg.personForMsg;
                break;
            case eBroadType.WHERE_STORE:
                board = CangkuManager.Get().mbd != null ? CangkuManager.Get().mbd.gameObject : null;
                break;
            case eBroadType.WHERE_INTENSIFY:
                board = BagItemMsg.intensifyForMSG;
                break;
            case eBroadType.WHERE_BAGUALU:
                board = BagItemMsg.bagualuForMsg;
                break;
            case eBroadType.WHERE_BOSSTOWER:
                board = BagItemMsg.bosstwoerForMsg;
                break;
        }

        if (board == null || !board.active)
        {
            return;
        }

        // 角色面板在Update中刷新装备
        RoleBroad role = board.GetComponent<RoleBroad>();
        if (role != null)
        {
            role.m_bEQUListChange = true;
            return;
        }

        board.SendMessage("Refresh", SendMessageOptions.DontRequireReceiver);
    }
}
