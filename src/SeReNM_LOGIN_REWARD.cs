/*
 * Requests the daily login reward state and applies the reply. The request is one errcode byte
 * after the head. UnFomatMsg reads errcode and a level byte, sets the VIP level, and reads eight
 * ints into items for codes 0 and 1. Execute rebuilds item list 6 from those ints and records
 * errcode in DengluManager. It then updates loginReward and the sign-in effects.
 */
using System;

public class SeReNM_LOGIN_REWARD : NetMsg
{
	public long m_itemGuid;

	public byte m_index;

	public long m_jwGuid;

	public short m_paytype;

	public byte errcode;

	private int level;

	/// <summary>
	/// Only the first 8 entries are filled, as four pairs: a value passed to Item.GetItem, then a
	/// count.
	/// </summary>
	private int[] items = new int[16];

	private bool haveshenjiang = true;

	public SeReNM_LOGIN_REWARD()
	{
		m_ID = 872;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override NetMsg Clone()
	{
		return new SeReNM_LOGIN_REWARD();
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
		InitList();
		DengluManager.Get().errcode = errcode;
		// Codes 1 and 2 clear loginReward and finish the claim UI; every other code sets
		// loginReward and refreshes the effect.
		if (errcode == 1 || errcode == 2)
		{
			if (DengluManager.Get().mbd != null)
			{
				DengluManager.Get().mbd.m_qdb.FinishLingqu();
				DengluManager.Get().Show(false);
			}
			GameMain.m_sGameMain.m_Me.m_Data.loginReward = false;
			if (GameMain.m_sGameMain.m_Me.m_Data.coutinuousLoginData != null)
			{
				MainManager.Get().SetQianDaoEffect();
			}
		}
		else
		{
			GameMain.m_sGameMain.m_Me.m_Data.loginReward = true;
			MainManager.Get().SetQianDaoEffect();
		}
		if (GameMain.m_sGameMain.m_Me.m_Data.loginReward && GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_MYHOME)
		{
			T48YaoQianShu.setTreeEffectVisible(true);
		}
	}

	private void InitList()
	{
		System.Collections.ArrayList arrayList = GameMain.m_sGameMain.m_Me.m_ItemList[6];
		// The four items are rebuilt unless errcode is 2 and the list already has entries. In both
		// cases errcode and haveshenjiang are then appended after the items.
		if (errcode != 2 || arrayList.Count == 0)
		{
			if (arrayList != null)
			{
				arrayList.Clear();
			}
			for (int i = 0; i < 4; i++)
			{
				Item item = Item.GetItem(items[2 * i], 0);
				if (item != null)
				{
					// Pair i uses items[2i] and items[2i+1]; for example, the third item (i = 2)
					// reads items[4] and items[5].
					item.attribute_normal.count = items[2 * i + 1];
					item.index = i;
				}
				if (arrayList != null)
				{
					arrayList.Add(item);
				}
			}
		}
		int value = errcode;
		arrayList.Add(value);
		arrayList.Add(haveshenjiang);
	}

	public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		NetMsg.BeginUnFormat(Data, Index, Cnt);
		UnFormatHead();
		errcode = NetMsg.UnFormatByte();
		level = NetMsg.UnFormatByte();
		// Codes above 9 carry a flag: 10 is subtracted and haveshenjiang is cleared. For example,
		// a received 11 becomes errcode 1 with haveshenjiang false.
		if (errcode > 9)
		{
			errcode = (byte)(errcode - 10);
			haveshenjiang = false;
		}
		else
		{
			haveshenjiang = true;
		}
		GameMain.m_sGameMain.m_Me.SetVipLv(level);
		if (errcode == 0 || errcode == 1)
		{
			for (int i = 0; i < 8; i++)
			{
				items[i] = NetMsg.UnFormatInt();
			}
		}
		NetMsg.EndUnFormat();
	}
}
