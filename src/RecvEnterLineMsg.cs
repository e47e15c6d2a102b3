/// <summary>
/// Decodes a server message whose body is a single error byte read after the head; Execute parses
/// it into m_err before anything else can consult that code.
/// </summary>
public class RecvEnterLineMsg : NetMsg
{
	private byte m_err;
	
	public RecvEnterLineMsg()
	{
		this.m_ID = 803;
		this.m_MsgLen = 0;
		this.m_Secret = 567;
	}
	
	public override NetMsg Clone()
	{
		return new RecvEnterLineMsg();
	}

	public override void Execute(byte[] Data, int Index, int Cnt)
	{
		this.UnFomatMsg(Data, Index, Cnt);
		if (this.m_err == 0)
		{
		}
	}

	public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		NetMsg.BeginUnFormat(Data, Index, Cnt);
		this.UnFormatHead();
		this.m_err = NetMsg.UnFormatByte();
		NetMsg.EndUnFormat();
	}
}
