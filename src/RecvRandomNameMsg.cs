using UnityEngine;

/// <summary>
/// 随机角色名应答
/// The reply to RandomNameMsg: an error code (1 no name), the sex asked for and the indexes of the
/// two parts of the name in the name tables, which the create-role board joins.
/// </summary>
public class RecvRandomNameMsg : NetMsg
{
    private int errcode;
    private short sex;
    private short firstnameIndex;
    private short lastnameIndex;

    public RecvRandomNameMsg()
    {
        m_ID = 3107;

        m_MsgLen = 0;

        m_Secret = 789;
    }

    public override NetMsg Clone()
    {
        return new RecvRandomNameMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        CreateRoleManager.Get().SetRandomName(errcode, sex, firstnameIndex, lastnameIndex);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        errcode = NetMsg.UnFormatInt();
        sex = NetMsg.UnFormatShort();
        firstnameIndex = NetMsg.UnFormatShort();
        lastnameIndex = NetMsg.UnFormatShort();
        NetMsg.EndUnFormat();
    }
}
