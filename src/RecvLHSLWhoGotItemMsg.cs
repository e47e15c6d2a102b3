/*
 * Announces which player won an item by building one text from the winner's name and the item's
 * name, then showing it as a floating word and in system chat.
 */
using System;
public class RecvLHSLWhoGotItemMsg : NetMsg
{
    int iItemId;
    string strRoleName;
    public RecvLHSLWhoGotItemMsg()
    {
        m_ID = 1071;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvLHSLWhoGotItemMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        string strNotify;
        // The role name fills {0} of text 26049, and the item name looked up by id fills {1}.
        strNotify = string.Format(GameUI.Get().GetDicText(26049), strRoleName, Item.GetItem(iItemId).attribute_normal.name);
        ScreenFlowWordMgr.Get().Add(strNotify);
        ChatManager.Get().AddSysText(strNotify);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        iItemId = UnFormatInt();
        strRoleName = UnFormatString();
        EndUnFormat();
    }
}
