/*
 * Reads a result code and a name and acts on the code during parsing, so Execute only parses. On
 * success it renames the local player, updates the muster view and the clone's name and billboard,
 * and closes the rename window. Each failure shows its own text.
 */
using UnityEngine;

public class RecvChangeNameMsg : NetMsg
{
    public RecvChangeNameMsg()
    {
        m_ID = 1048;

        m_MsgLen = 0;

        m_Secret = 123;
    }
    
    public override NetMsg Clone()
    {
        return new RecvChangeNameMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);       
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();

        // The byte is cast to ChangeNameRes. A value matching none of the cases falls through the
        // switch, so nothing is shown and the window stays as it is.
        ChangeNameRes res = (ChangeNameRes)NetMsg.UnFormatByte();
        string name = NetMsg.UnFormatString();
        DataRole data = new DataRole();

        switch (res)
        {
            case ChangeNameRes.CHANGENAME_RES_SUC:
                {                   
                    GameMain.m_sGameMain.m_Me.m_PlayerData.m_Name = name;
                    MusterManager.Get().ChangeName();
                    // The clone and its billboard are checked separately, so a clone without a
                    // billboard still gets SetName.
                    if (GameMain.m_sGameMain.m_Me.m_FenShen != null)
                    {
                        GameMain.m_sGameMain.m_Me.m_FenShen.SetName(name);
                        if (GameMain.m_sGameMain.m_Me.m_FenShen.m_BillBorad != null)
                        {
                            GameMain.m_sGameMain.m_Me.m_FenShen.m_BillBorad.name = name;
                        }
                    }
                    ScreenFlowWordMgr.Get().Add(10349);
                    ChangeNameManager.Get().Show(false);
                }
                break;
            // Of the failure codes, this is the only one that leaves the rename window open.
            case ChangeNameRes.CHANGENAME_RES_NAME_ERR:
                {
                    ScreenFlowWordMgr.Get().Add(14002);
                }
                break;
            case ChangeNameRes.CHANGENAME_RES_ITEM_ERR:
                {
                    ScreenFlowWordMgr.Get().Add(20026);
                    ChangeNameManager.Get().Show(false);
                }
                break;
            // The MAX case is handled as a result code here, with its own text, and closes the
            // window.
            case ChangeNameRes.CHANGENAME_RES_MAX:
                {
                    ScreenFlowWordMgr.Get().Add(14031);
                    ChangeNameManager.Get().Show(false);
                }
                break;
            case ChangeNameRes.CHANGENAME_RES_NAME_UNABLE:
                {
                    ScreenFlowWordMgr.Get().Add(14032);
                    ChangeNameManager.Get().Show(false);
                }
                break;
            case ChangeNameRes.CHANGENAME_RES_NAME_LONGERR:
                {
                    ScreenFlowWordMgr.Get().Add(14001);
                    ChangeNameManager.Get().Show(false);
                }
                break;
        }

        NetMsg.EndUnFormat();
    }
}
