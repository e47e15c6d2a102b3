/*
 * Removes a partner or its soul entry from the hero's data. Type 1 drops the partner from
 * m_GeneralDic and, if a soul entry exists, clears its m_byIsZhaoMu. Any other type drops the soul
 * entry instead. Both paths re-sort the general board when it exists and is active.
 */
using UnityEngine;

public class RecvPartnerDeleteMsg : NetMsg
{
    private byte m_type;   //1:武将 其他:灵魂
    private int m_PartnerId = 0;
    public RecvPartnerDeleteMsg()
    {
        m_ID             = 881;
        m_MsgLen         = 0;
        m_Secret         = 567;
    }    
    
    public override NetMsg Clone()
    {
        return new RecvPartnerDeleteMsg();
    }
    

    
    public override void Execute(byte[] Data, int Index, int Cnt)
    {
    	UnFomatMsg(Data,  Index,  Cnt);
        if (m_type == 1)   //武将
        {
            // Dictionary.Remove returns false for an absent id, so a repeated delete does nothing
            // here.
            GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic.Remove(m_PartnerId);
            if(GameMain.m_sGameMain.m_Me.m_Data.m_GeneralSoulDic.ContainsKey(m_PartnerId))
            {
                GameMain.m_sGameMain.m_Me.m_Data.m_GeneralSoulDic[m_PartnerId].m_byIsZhaoMu = 0;
            }
            if (GeneralManager.Get().m_Broad != null && GeneralManager.Get().m_Broad.gameObject.active)
                GeneralManager.Get().m_Broad.UpdateSort(false);
        }
        else
        {
			//武将灵魂
            GameMain.m_sGameMain.m_Me.m_Data.m_GeneralSoulDic.Remove(m_PartnerId);
            if (GeneralManager.Get().m_Broad != null && GeneralManager.Get().m_Broad.gameObject.active)
                GeneralManager.Get().m_Broad.UpdateSort(false);
        }
    }

    
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        // The type byte comes before the partner id on the wire.
        m_type			 = NetMsg.UnFormatByte();
        m_PartnerId  = NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
    }
}
