/*
 * Requests a fabao compose: after the header it writes two fabao ids, three item numbers and a
 * friend guid, in that order. The reply carries nothing past the header, so Execute only consumes
 * it and calls FaBaoManager.ComposeFaBaoCallBack.
 */
using UnityEngine;

public class FaBaoComposeMsg : NetMsg
{
	public long m_FaBaoA;
	
	public long m_FaBaoB;

	public int m_item1;

	public int m_item2;

	public int m_item3;

	public long m_friendguid;

	public FaBaoComposeMsg()
	{
		m_ID = (ushort)MSG_ID.MSG_ID_FABAO_COMPOSE_ATT;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override NetMsg Clone()
	{
		return new FaBaoComposeMsg();
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		
		FormatHead();

		NetMsg.FormatInt64(m_FaBaoA);
		NetMsg.FormatInt64(m_FaBaoB);
		NetMsg.FormatInt(m_item1);
		NetMsg.FormatInt(m_item2);
		NetMsg.FormatInt(m_item3);
		NetMsg.FormatInt64(m_friendguid);

		return NetMsg.EndFormat();
	}

	public override void Execute(byte[] Data, int Index, int Cnt)
	{
		UnFomatMsg(Data, Index, Cnt);
	
		FaBaoManager.Get().ComposeFaBaoCallBack();
	}
	
	public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		NetMsg.BeginUnFormat(Data, Index, Cnt);
		
		UnFormatHead();
		// EndUnFormat follows the header directly because the reply has no body fields.
		NetMsg.EndUnFormat();
	}

}
