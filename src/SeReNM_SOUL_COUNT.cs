/*
 * Requests a level and count pair and stores it in item list 7. The request is one errcode byte
 * after the head. The reply holds errcode, followed by level and count bytes only when errcode is
 * 0 or 1.
 */
using System;

public class SeReNM_SOUL_COUNT : NetMsg
{
	private byte count;

	public byte errcode;

	private byte level;

	public SeReNM_SOUL_COUNT()
	{
		m_ID = 873;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override NetMsg Clone()
	{
		return new SeReNM_SOUL_COUNT();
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
		System.Collections.ArrayList arrayList = GameMain.m_sGameMain.m_Me.m_ItemList[7];
		// The list is cleared on every reply, so any code other than 0 or 1 leaves it empty. Code
		// 3 then calls Noshenjiang when DengluManager's board exists.
		arrayList.Clear();
		if (errcode == 0 || errcode == 1)
		{
			arrayList.Add(level);
			arrayList.Add(count);
			if (DengluManager.Get().mbd != null)
			{
				DengluManager.Get().mbd.OpenShenjiang();
			}
		}
		else if (errcode == 3 && DengluManager.Get().mbd != null)
		{
			DengluManager.Get().mbd.Noshenjiang();
		}
	}

	public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		NetMsg.BeginUnFormat(Data, Index, Cnt);
		UnFormatHead();
		errcode = NetMsg.UnFormatByte();
		if (errcode == 0 || errcode == 1)
		{
			level = NetMsg.UnFormatByte();
			count = NetMsg.UnFormatByte();
		}
		NetMsg.EndUnFormat();
	}
}
