/*
 * Handles a login rejection by reading the account and an error code. It hides the busy indicator
 * at once and passes the pair to LoginManager through a LoadCommond callback.
 */
using System;
/// <summary>
///登录请求失败应答
/// </summary>
public class RecvLoginFailMsg : NetMsg
{
    string account = string.Empty;
    short errcode;
    public RecvLoginFailMsg()
    {
        m_ID = 4;
        m_MsgLen = 0;
        m_Secret = 321;
    }

    public override NetMsg Clone()
    {
        return new RecvLoginFailMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        GameUI.Get().ShowIndicator(false);
        new LoadCommond(TickLoad);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        account = UnFormatString();
        errcode = UnFormatShort();
        EndUnFormat();
    }

    /// <summary>
    /// Returns false while LoginManager.m_Manager is still null, and forwards the failure and
    /// returns true only once the manager exists.
    /// </summary>
    bool TickLoad()
    {
        if (LoginManager.m_Manager != null)
        {
            LoginManager.Get().DealLoginFailMsg(account, errcode);
            return true;
        }
        else
        {
            return false;
        }
    }
}
