using UnityEngine;

public class RecvChenghaoMsg : NetMsg
{
    private byte IsSetOk;
    private long RoleID;
    private int TitleID;

    public RecvChenghaoMsg()
    {
        m_ID = 120;

        m_MsgLen = 0;

        m_Secret = 111;
    }

    public override NetMsg Clone()
    {
        return new RecvChenghaoMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        // Zero means the title was worn: the player wears it, and its head board shows it; any
        // other value is only logged.
        if (IsSetOk == 0) // 佩戴成功
        {
            ObjOther player = (ObjOther)ObjManager.Get().GetObjByGUID(RoleID);
            player.m_PlayerData.m_CurTitle = TitleID;
            player.updateNameAndTitle();
        }
        else
        {
            Debug.Log("Set Title Fall!!!");
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();

        IsSetOk = NetMsg.UnFormatByte();
        RoleID = NetMsg.UnFormatInt64();
        TitleID = NetMsg.UnFormatInt();

        NetMsg.EndUnFormat();
    }
}
