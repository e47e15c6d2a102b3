/*
 * Reads an error code, a role id, a map id and a role name. It stores the map id as the map being
 * entered and then passes the other three to CreateRoleManager.CreateRoleResult.
 */
using UnityEngine;

public class RecvCreateRoleMsg : NetMsg
{
    private short errorcode;
    private long roleid;
    //由新手引导项里读取
    private int m_iMapId;
    private string rolename = string.Empty;

    public RecvCreateRoleMsg()
    {
        m_ID = 8;

        m_MsgLen = 0;

        m_Secret = 789;
    }

    public override NetMsg Clone()
    {
        return new RecvCreateRoleMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        // The map id is stored whatever the error code is, and before CreateRoleResult runs, so
        // the result handler already sees it.
        GameMain.m_sGameMain.m_iCurEnteringMapId = m_iMapId;
       
        CreateRoleManager.Get().CreateRoleResult(errorcode, roleid, rolename);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        // The short error code is read before the 64-bit role id, which comes before the int map
        // id and the name string.
        errorcode = NetMsg.UnFormatShort();
        roleid = NetMsg.UnFormatInt64();
        m_iMapId = NetMsg.UnFormatInt();
        rolename = NetMsg.UnFormatString();
        
        NetMsg.EndUnFormat();
    }
}
