/*
 * Receives the fabao list and merges it into FaBaoManager.m_FaBaoList during decoding itself;
 * Execute only triggers the decode.
 */
using System;

public class GetFaBaoListMsg : NetMsg
{
	private int num;
	private bool isame;
	public GetFaBaoListMsg()
		: base()
	{
		m_ID = (ushort)MSG_ID.MSG_ID_FABAO_GETLIST;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override NetMsg Clone()
	{
		return new GetFaBaoListMsg();
	}

	public override void Execute(byte[] Data, int Index, int Cnt)
	{
		UnFomatMsg(Data, Index, Cnt);
		
	}

	public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		NetMsg.BeginUnFormat(Data, Index, Cnt);
		
		UnFormatHead();
		// Each of the num records holds guid, item number, level and luck, then four protect slots
		// of partner id int, attribute type short and value float, then four other attribute ints.
		num = NetMsg.UnFormatInt();
		int temp = 0;
		for(int i=0;i<num;i++)
		{
			isame = false;
			ItemFaBaoShow item = new ItemFaBaoShow();
			item.m_guid = NetMsg.UnFormatInt64();
			item.m_itemNumber = NetMsg.UnFormatInt();
			item.m_level = NetMsg.UnFormatInt();
			item.m_LuckValue = NetMsg.UnFormatInt();
			for(int j=0;j<4;j++)
			{
				item.m_ProtectPartnerID[j] = NetMsg.UnFormatInt();
				item.m_ProtectPartnerType[j] = NetMsg.UnFormatShort();
				item.m_ProtectPartnerValue[j] = NetMsg.UnFormatFloat();
				// Types 509 to 519 keep two decimals: 12.3456 becomes 1234, then 12.34. Every
				// other type uses integer division by 100 and drops the fraction, so 12.3456
				// becomes 12.
				if(item.m_ProtectPartnerType[j] >= 509 && item.m_ProtectPartnerType[j] <= 519)
				{
					temp = (int)(item.m_ProtectPartnerValue[j]*100);
					item.m_ProtectPartnerValue[j] = temp/100.000f;
				}
				else
				{
						item.m_ProtectPartnerValue[j] = ((int)((item.m_ProtectPartnerValue[j]*100))/100);
				}
			}
			for(int j=0;j<4;j++)
			{
				item.m_otherAttValue[j] = NetMsg.UnFormatInt();
			}

            item.InitToEqs();

			// An empty list takes the record directly. Later records look for a matching guid and
			// either replace that entry, marking it with m_isNew 200, or are appended when none
			// matches.
			if(FaBaoManager.Get().m_FaBaoList.Count < 1)
			{
					FaBaoManager.Get().m_FaBaoList.Add(item);
					isame = true;
			}
			else
			{
				for(int j=0;j<(FaBaoManager.Get().m_FaBaoList.Count);j++)
				{
					if(item.m_guid==((ItemFaBaoShow)FaBaoManager.Get().m_FaBaoList[j]).m_guid)
					{
						FaBaoManager.Get().m_FaBaoList[j] = item;
						((ItemFaBaoShow)FaBaoManager.Get().m_FaBaoList[j]).m_isNew = 200;
						isame = true;
						break;
					}
				}
			}
			if(!isame)
			{
				FaBaoManager.Get().m_FaBaoList.Add(item);
			}
		}
		// When the reply's count equals the list size, every m_isNew is reset to 0, so the 200
		// marks survive only while the list holds more entries than this reply sent.
		if(num == FaBaoManager.Get().m_FaBaoList.Count)
		{
			for(int j=0;j<FaBaoManager.Get().m_FaBaoList.Count;j++)
			{
				((ItemFaBaoShow)FaBaoManager.Get().m_FaBaoList[j]).m_isNew = 0;
			}
		}
		NetMsg.EndUnFormat();
	}

}
