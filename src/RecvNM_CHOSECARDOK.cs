using UnityEngine;

/// <summary>
/// The answer to a card picked on the post-battle reward board (SendNM_CHOSECARDOK): the card's
/// slot and its prize, a reward card as RecvNM_MAPGRADEAWARD sends them (kind, item id, count).
/// The card turns face up with the prize, and the leave and play-again buttons show.
/// </summary>
public class RecvNM_CHOSECARDOK : NetMsg
{
	private byte index = 0;
	private jiangli m_Prize = new jiangli();

	public RecvNM_CHOSECARDOK()
	{
		m_ID = 3220;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override NetMsg Clone()
	{
		return new RecvNM_CHOSECARDOK();
	}

	public override void Execute(byte[] Data, int Index, int Cnt)
	{
		UnFomatMsg(Data, Index, Cnt);
		Item item = Item.GetItem(m_Prize.id, 1);
		item.attribute_normal.count = m_Prize.count;
		RewardManager.Get().m_RB.Setjiangli(item, index);
		RewardManager.Get().m_RB.SetExitRestartButtonState(true);
	}

	public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		NetMsg.BeginUnFormat(Data, Index, Cnt);
		UnFormatHead();
		index = NetMsg.UnFormatByte();
		m_Prize.type = NetMsg.UnFormatByte();
		m_Prize.id = NetMsg.UnFormatInt();
		m_Prize.count = NetMsg.UnFormatInt();
		NetMsg.EndUnFormat();
	}
}
