using UnityEngine;

public class RecvPartnerActiveEquipMsg : NetMsg
{
    private int m_partnerid;
    private byte m_state;
    public RecvPartnerActiveEquipMsg()
    {
        m_ID             = 987;
        m_MsgLen         = 0;
        m_Secret         = 123;
    }    
    
    public override NetMsg Clone()
    {
        return new RecvPartnerActiveEquipMsg();
    }
    

    
    public override void Execute(byte[] Data, int Index, int Cnt)
    {
    	UnFomatMsg(Data,  Index,  Cnt);
        // The equip state is applied only while the role panel exists; otherwise the message is
        // dropped and the cached value goes stale.
        if(RoleManager.Get().m_Broad != null)
        {
            if(GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic.ContainsKey(m_partnerid))
            {
                GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[m_partnerid].m_byIsGetSpecialWeapon = m_state;
            }
            // The panel refresh runs even when the partner is not in the dictionary.
            RoleManager.Get().m_Broad.SetYuanData(m_partnerid);
        }
        
    }

    
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        m_partnerid = NetMsg.UnFormatInt();
        m_state     = NetMsg.UnFormatByte(); 
        NetMsg.EndUnFormat();
    }
}
