/*
 * Holds state for a team instance mode: the instance entries and the chosen one, the preparation
 * and node states, revive settings, items waiting for pickup, and pending invites. ResetData
 * clears the lists and returns the states, revive partner and revive type to their defaults. It
 * keeps m_reliveTimes, m_fbconditionOriginal and the current invite. FuBenDetail describes one
 * instance, RecvDropItemInfo one dropped item, and LHSLInviteInfo one invite.
 */
using UnityEngine;
using System.Collections.Generic;

public class LunHuiShiLianData
{
    public List<FuBenDetail> m_fbDetailList = new List<FuBenDetail>();
    public FuBenDetail m_curFB;
    public string m_fbconditionOriginal = "";
    public BP_INSTANCE_STATE m_prepareState = BP_INSTANCE_STATE.INSTANCESTATE_NORMAL;
    public TeamWorkMapSpcState m_spcState = TeamWorkMapSpcState.SPCSTATE_PREPARE;
    public float m_prepareTime = 30.0f;
    public int m_maxReliveTimes = 10;
    public int m_relivePartnerId = 0;
    public int m_reliveTimes = 0;
    public RelivePartnerType m_curReliveType = RelivePartnerType.LOW;
    public List<RecvDropItemInfo> DropWaitList = new List<RecvDropItemInfo>();//等待拾取的道具
    public float dropdealtime = 20.0f;

    public int sendinviteinterval = 5;//邀请发送间隔
    public LHSLInviteInfo m_curInviteInfo = null;
    public List<LHSLInviteInfo> m_InviteList = new List<LHSLInviteInfo>();

    public void ResetData()
    {
        m_fbDetailList.Clear();
        m_curFB = null;
        m_prepareState = BP_INSTANCE_STATE.INSTANCESTATE_NORMAL;
        m_spcState = TeamWorkMapSpcState.SPCSTATE_PREPARE;
        m_relivePartnerId = 0;
        m_curReliveType = RelivePartnerType.LOW;
        DropWaitList.Clear();
        m_InviteList.Clear();
    }
}
public class FuBenDetail
{
    public int m_fbmapid;
    public int m_fbid = 1;
    public string m_fbcondition = "";
    public int m_needlv;
    public int[] m_needopenmaps;
    public int m_phystrengthCost;
    public TeamWorkMapState m_fbstate;
    public List<int> m_teamPrize = new List<int>();
    public List<int> m_personPrize = new List<int>();
}
public class RecvDropItemInfo
{
    public int index;
    public int itemid;
    public int num = 1;
    public float remaintime;
    /// <summary>
    /// Time.time is read when the object is constructed, not when Copy runs, so frecvtime marks
    /// creation.
    /// </summary>
    public float frecvtime = Time.time;
    /// <summary>
    /// The remaining time arrives as an int and is widened to float; num keeps its default of 1
    /// only until Copy sets it.
    /// </summary>
    public void Copy(int recvindex,int recvitemid,int recvnum,int recvremaintime)
    {
        index = recvindex;
        itemid = recvitemid;
        num = recvnum;
        remaintime = recvremaintime;
    }
}

public class LHSLInviteInfo
{
    public string strInviterName;
    public byte iPro;
    public byte iGender;
    public int iInviterLevel;
    public int iTeamWorkMapId;

    public LHSLInviteInfo(string name, byte pro, byte gender, int level, int mapId)
    {
        strInviterName = name;
        iPro = pro;
        iGender = gender;
        iInviterLevel = level;
        iTeamWorkMapId = mapId;
    }
}
