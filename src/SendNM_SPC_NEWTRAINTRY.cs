/// <summary>
/// Tries a training on a role or partner.
/// </summary>
public class SendNM_SPC_NEWTRAINTRY : NetMsg
{
	public int iDestRoleId;

	public int iDestRoleType;

	public byte iOperateType;

	public SendNM_SPC_NEWTRAINTRY()
	{
		m_ID = 3061;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		// The body is the target id and target type as ints, then the operation type as one byte,
		// in this fixed order. Each value is sent as set.
		NetMsg.FormatInt(iDestRoleId);
		NetMsg.FormatInt(iDestRoleType);
		NetMsg.FormatByte(iOperateType);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SendNM_SPC_NEWTRAINTRY();
	}
}
