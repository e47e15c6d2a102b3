/*
 * Reloads the wish-pool progress values from the server and defers the start of the display to a
 * LoadCommond callback. UnFomatMsg writes straight into WishPoolManager's m_ProgressValueList, so
 * decoding itself clears and refills that shared list.
 */
using System;

public class RecvLingQiMsg : NetMsg
{
    public RecvLingQiMsg()
    {
        m_ID = 1186;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvLingQiMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        new LoadCommond(DealMsg);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        WishPoolManager.Get().m_ProgressValueList.Clear();
        float m_curNum = 0f;
        int m_totalFrequency = UnFormatInt();
        for (int i = 0; i < m_totalFrequency; ++i)
        {
            m_curNum = UnFormatInt();
            // Each value is capped at 100 and kept as a float: 150 becomes 100, 40 stays 40, and
            // values below zero pass through unchanged.
            m_curNum = (m_curNum > 100 ? 100 : m_curNum);
            WishPoolManager.Get().m_ProgressValueList.Add(m_curNum);
        }
        EndUnFormat();
    }

    /// <summary>
    /// Callback run through LoadCommond. It returns false without starting anything while canbegin
    /// is false, and returns true after beginShowGeneral has run.
    /// </summary>
    private bool DealMsg()
    {
        if (WishPoolManager.Get().canbegin == false)
        {
            return false;
        }
        WishPoolManager.Get().beginShowGeneral();
        return true;
    }
}
