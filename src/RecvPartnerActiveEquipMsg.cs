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
        // The equip state is kept whether or not the role panel exists; the panel, if it does, is
        // refreshed, even when the partner is not in the dictionary.
        if(GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic.ContainsKey(m_partnerid))
        {
            GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[m_partnerid].m_byIsGetSpecialWeapon = m_state;
        }
        if(RoleManager.Get().m_Broad != null)
        {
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
