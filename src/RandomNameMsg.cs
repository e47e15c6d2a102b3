/// <summary>
/// Asks for a random role name for a sex, with the indexes of the last random name's two parts (-1
/// before the first).
/// </summary>
public class RandomNameMsg : NetMsg
{
	public short sex;

	public short firstnameIndex;

	public short lastnameIndex;

	public RandomNameMsg()
	{
		m_ID = 3005;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		NetMsg.FormatShort(sex);
		NetMsg.FormatShort(firstnameIndex);
		NetMsg.FormatShort(lastnameIndex);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new RandomNameMsg();
	}
}
