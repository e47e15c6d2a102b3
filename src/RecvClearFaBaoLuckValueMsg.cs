/*
 * The message has no body beyond its head. On arrival, it zeroes m_LuckValue on every non-null
 * entry in FaBaoManager.m_FaBaoList and tells the FaBao board, if one exists, to clear its luck
 * display.
 */
using UnityEngine;

/// <summary>
/// 洗卡界面的洗卡数据通知在清空洗卡幸运值按钮点击时的处理
/// </summary>
public class RecvClearFaBaoLuckValueMsg : NetMsg 
{

    public RecvClearFaBaoLuckValueMsg()
    {
        m_ID = 1091;

        m_MsgLen = 0;

        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvClearFaBaoLuckValueMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        // An empty list skips the loop, and null entries are passed over.
        if (FaBaoManager.Get().m_FaBaoList.Count > 0)
        {
            foreach (ItemFaBaoShow faBaoData in FaBaoManager.Get().m_FaBaoList)
            {
                if (faBaoData != null)
                {
                    faBaoData.m_LuckValue = 0;
                }
            }
        }
        // The data is reset before the board call, so the board sees the cleared values.
        if (FaBaoManager.Get().m_Broad != null)
        {
            FaBaoManager.Get().m_Broad.ClearLuckVaLue();
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        // Only the begin, head and end steps run here, because there are no fields to read.
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();

        NetMsg.EndUnFormat();
    }
}
