/*
 * Announces one player's roll for an item by building a single text from the player, the item and
 * the points. The same text is shown as a floating word and as a system chat line.
 */
using System;

public class RecvLHSLRollItemResMsg : NetMsg
{
    int iItemId;
    int iRollPoint;
    string strRoleName;
    public RecvLHSLRollItemResMsg()
    {
        m_ID = 1058;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvLHSLRollItemResMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        string strNotify;
        // Dictionary text 26048 gets the role name as {0}, the item's display name looked up by id
        // as {1}, and the roll points as {2}.
        strNotify = string.Format(GameUI.Get().GetDicText(26048), strRoleName, Item.GetItem(iItemId).attribute_normal.name, iRollPoint);
        ScreenFlowWordMgr.Get().Add(strNotify);
        ChatManager.Get().AddSysText(strNotify);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        iItemId = UnFormatInt();
        iRollPoint = UnFormatInt();
        strRoleName = UnFormatString();
        EndUnFormat();
    }
}
