/*
 * Reads a type byte and two names, then queues an announcement built from a dictionary template
 * chosen by the type.
 */
using UnityEngine;

public class RecvChallengeNoticeMsg : NetMsg
{
    private byte type;
    private string applyName;
    private string mBTZName;

    public RecvChallengeNoticeMsg()
    {
        m_ID = 929;

        m_MsgLen = 0;

        m_Secret = 567;
    }

    public override NetMsg Clone()
    {
        return new RecvChallengeNoticeMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        // A type outside 0 to 4 matches no branch, so an empty string is still passed to
        // AfficheQueue.
        string mstr = string.Empty;
        if (type == 0)
        {
            mstr = string.Format(GameUI.Get().GetDicText(34032), applyName, mBTZName);
        }
        else if (type == 1)
        {
            mstr = string.Format(GameUI.Get().GetDicText(34033), applyName, mBTZName);
        }
        else if (type == 2)
        {
            mstr = string.Format(GameUI.Get().GetDicText(34034), applyName, mBTZName);
        }
        else if (type == 3)
        {
            mstr = string.Format(GameUI.Get().GetDicText(34035), applyName, mBTZName);
        }
        else if (type == 4)
        {
            // Type 4 reuses type 3's template but swaps the arguments. For example, with applyName
            // "A" and mBTZName "B", type 3 fills {0} with A and {1} with B, while type 4 fills {0}
            // with B and {1} with A.
            mstr = string.Format(GameUI.Get().GetDicText(34035), mBTZName, applyName);
        }


        AfficheManager.Get().AfficheQueue(mstr, 0);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        // The type byte is read before the applicant name, which comes before the second name;
        // this order must match the body.
        type = NetMsg.UnFormatByte();
        applyName = NetMsg.UnFormatString();
        mBTZName = NetMsg.UnFormatString();

        NetMsg.EndUnFormat();
    }
}
