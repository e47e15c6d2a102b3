/*
 * Decodes level (short) followed by current HP, MP, anger and experience (ints), and writes all
 * five straight onto the local player's m_PlayerData, replacing earlier values; nothing is
 * recomputed or displayed here.
 */
using System;

public class RecvHPMsg : NetMsg
{
	private short i_Level;

	private int i_CurHP;

	private int i_CurMP;

	private int i_CurAnger;

	private int i_CurExp;
		
	public RecvHPMsg()
	{
	}
	
	public override NetMsg Clone()
	{
		return new RecvHPMsg();
	}

	public override void Execute(byte[] Data, int Index, int Cnt)
	{
		this.UnFomatMsg(Data, Index, Cnt);
		DataRole dataRole = GameMain.m_sGameMain.m_Me.m_PlayerData;
		dataRole.m_CurHp = this.i_CurHP;
		dataRole.m_CurMp = this.i_CurMP;
		dataRole.m_CurAnger = this.i_CurAnger;
		dataRole.m_CurExp = this.i_CurExp;
		dataRole.m_Level = this.i_Level;
	}

	public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		NetMsg.BeginUnFormat(Data, Index, Cnt);
		this.UnFormatHead();
		// Level is a 16-bit value read before the four 32-bit stats.
		this.i_Level = NetMsg.UnFormatShort();
		this.i_CurHP = NetMsg.UnFormatInt();
		this.i_CurMP = NetMsg.UnFormatInt();
		this.i_CurAnger = NetMsg.UnFormatInt();
		this.i_CurExp = NetMsg.UnFormatInt();
		NetMsg.EndUnFormat();
	}
}
