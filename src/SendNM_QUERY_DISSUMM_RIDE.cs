/// <summary>
/// Dismisses a summoned ride.
/// </summary>
public class SendNM_QUERY_DISSUMM_RIDE : NetMsg
{
	public int rideindex;

	public SendNM_QUERY_DISSUMM_RIDE()
	{
		m_ID = 3053;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		// The ride index is the whole body. RecvNM_RECV_DISSUMM_RIDE carries the same index back
		// and matches it against m_Index in the ride list.
		NetMsg.FormatInt(rideindex);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SendNM_QUERY_DISSUMM_RIDE();
	}
}
