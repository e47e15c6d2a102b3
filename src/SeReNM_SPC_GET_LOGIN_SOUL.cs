/*
 * Sends one errcode byte after the head. From the reply it reads errcode, plus a count byte when
 * errcode is 0. Execute then calls SetQiandao on DengluManager's board whenever that board exists,
 * whatever the code was.
 */
using System;

public class SeReNM_SPC_GET_LOGIN_SOUL : NetMsg
{
	private byte count;

	public byte errcode;

	public SeReNM_SPC_GET_LOGIN_SOUL()
	{
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override NetMsg Clone()
	{
		return new SeReNM_SPC_GET_LOGIN_SOUL();
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		NetMsg.FormatByte(errcode);
		return NetMsg.EndFormat();
	}

	public override void Execute(byte[] Data, int Index, int Cnt)
	{
		UnFomatMsg(Data, Index, Cnt);
		if (DengluManager.Get().mbd != null)
		{
			DengluManager.Get().mbd.SetQiandao();
		}
	}

	public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		NetMsg.BeginUnFormat(Data, Index, Cnt);
		UnFormatHead();
		errcode = NetMsg.UnFormatByte();
		if (errcode == 0)
		{
			count = NetMsg.UnFormatByte();
		}
		else if (errcode == 1)
		{
			return;
		}
		NetMsg.EndUnFormat();
	}
}
