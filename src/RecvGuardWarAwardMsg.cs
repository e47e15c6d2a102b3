/// <summary>
/// The answer to SendNM_ACTIVITY_GUARDWARAWARD: 0 the honour award given (the gold comes with
/// RecvChangeMoneyMsg), 1 no war defended to be rewarded for, 2 already claimed. Given or claimed,
/// the reward button goes grey.
/// </summary>
public class RecvGuardWarAwardMsg : NetMsg
{
    private byte m_Err;
    private int m_Gold;

    public RecvGuardWarAwardMsg()
    {
        m_ID = 3233;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvGuardWarAwardMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        if (m_Err == 0)
        {
            ScreenFlowWordMgr.Get().Add(string.Format(GameUI.Get().GetDicText(12642), m_Gold), 0);
        }
        else
        {
            ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(m_Err == 1 ? 12643 : 12644), 0);
        }
        if (m_Err != 1 && GuardWarManager.Get().m_HonourPanel != null)
        {
            MailBoxBoardManager.setButtonActive(GuardWarManager.Get().m_HonourPanel.transform.FindChild("RewardButton"), false);
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        m_Err = NetMsg.UnFormatByte();
        m_Gold = NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
    }
}
