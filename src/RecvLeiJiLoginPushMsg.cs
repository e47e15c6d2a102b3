/*
 * Stores the cumulative-login data that the server pushes on the day's first login into
 * LeiJiLoginManager, then calls its SetTime.
 */
using System;
/// <summary>
///  每天第一次登陆推送累积登陆信息
/// </summary>
public class RecvLeiJiLoginPushMsg : NetMsg
{
    int mcurCnt;
    int flag;
    int mlasttime = 1;
    public RecvLeiJiLoginPushMsg()
    {
        m_ID = 1096;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvLeiJiLoginPushMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        // mcurCnt goes into m_iLastDate, and both fields are set before SetTime runs.
        LeiJiLoginManager.Get().m_iLastDate = mcurCnt;
        LeiJiLoginManager.Get().m_iFlag = flag;
        LeiJiLoginManager.Get().SetTime();
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        // Read first so that the next two ints are taken from their correct positions.
        mlasttime = UnFormatInt();
        mcurCnt = UnFormatInt();
        flag = UnFormatInt();
        EndUnFormat();
    }
}
