/// <summary>
/// Summons a ride.
/// </summary>
public class SendNM_QUERY_SUMM_RIDE : NetMsg
{
	public int rideindex;

	public SendNM_QUERY_SUMM_RIDE()
	{
		m_ID = 3055;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		// Same layout as the dismiss request, one int ride index after the header. The two are
		// told apart only by message id.
		NetMsg.FormatInt(rideindex);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SendNM_QUERY_SUMM_RIDE();
	}
}
