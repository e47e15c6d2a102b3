/*
 * Reads one int and passes it to WishPoolManager.SetPartner while still parsing.
 */
using System.Security.Cryptography;

public class RecvWishPartnerMsg : NetMsg
{
    public RecvWishPartnerMsg()
    {
        this.m_ID = 0x4a3;
        this.m_MsgLen = 0;
        this.m_Secret = 0x7b;
    }

    public override NetMsg Clone()
    {
        return new RecvWishPartnerMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        this.UnFomatMsg(Data, Index, Cnt);
        this.DealMsg();
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        this.UnFormatHead();
        int id = NetMsg.UnFormatInt();
        // The manager is updated inside UnFomatMsg, before EndUnFormat, so parsing alone applies
        // the change; Execute adds nothing after it.
        WishPoolManager.Get().SetPartner(id);
        NetMsg.EndUnFormat();
    }

    private void DealMsg()
    {
    }
}
