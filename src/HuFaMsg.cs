/*
 * Toggles a protect partner in one slot of a fabao. The request sends the fabao guid, slot byte
 * and partner id. The reply also carries the slot's attribute type and value; Execute writes them
 * into the matching FaBaoManager entry, updates the generals' hufa flags, then calls
 * UpdataProjectPartner.
 */
using System;

public class HuFaMsg : NetMsg
{
	public long i8ItemID;

	public byte i1Index;

	public int i4PartnerID;

	public short i1AttrType;

	public float i4AttrValue;

	public byte isOnorOff;


	public HuFaMsg()
		: base()
	{
		m_ID = (ushort)MSG_ID.MSG_ID_TOGGLE_HUFA;
		m_MsgLen = 0;
		m_Secret = 123;
	}
	
	public override NetMsg Clone()
	{
		return new HuFaMsg();
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		
		FormatHead();

		NetMsg.FormatInt64(i8ItemID);
		NetMsg.FormatByte(i1Index);
		NetMsg.FormatInt(i4PartnerID);

		return NetMsg.EndFormat();
	}

	public override void Execute(byte[] Data, int Index, int Cnt)
	{
		UnFomatMsg(Data, Index, Cnt);

		int tempValue = 0;

		foreach (ItemFaBaoShow item in FaBaoManager.Get().m_FaBaoList)
		{
			if( item != null)
			{
				if(item.m_guid == i8ItemID)
				{
					// A nonzero partner id marks that general as hufa. Zero clears the flag on
					// whichever general the slot held, which has to be read before the slot is
					// overwritten below.
					if(i4PartnerID != 0)
					{
						GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[i4PartnerID].m_bIsHuFa = 1;
					}
					else
					{
						GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[item.m_ProtectPartnerID[i1Index]].m_bIsHuFa = 0;
					}
					item.m_ProtectPartnerID[i1Index] = i4PartnerID;
					item.m_ProtectPartnerType[i1Index] = i1AttrType;
						if(i1AttrType >= 509 && i1AttrType <= 519)
						{
							tempValue = (int)(i4AttrValue*100);
							i4AttrValue = tempValue/100.000f;
						}
						else
						{
							// Same rounding as the list decode: types 509 to 519 keep two
							// decimals, and other types drop the fraction through integer
							// division.
							i4AttrValue = ((int)(i4AttrValue*100)/100);
						}
					item.m_ProtectPartnerValue[i1Index] = i4AttrValue;
					break;
				}
			}
		}  

		FaBaoManager.Get().UpdataProjectPartner();
	}
	
	public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		NetMsg.BeginUnFormat(Data, Index, Cnt);
		
		UnFormatHead();
		i8ItemID = NetMsg.UnFormatInt64();
		// The slot on the wire counts from one, so a byte of 1 becomes index 0.
		i1Index = (byte)(NetMsg.UnFormatByte()-1);
		i4PartnerID = NetMsg.UnFormatInt();
		i1AttrType = NetMsg.UnFormatShort();
		i4AttrValue = NetMsg.UnFormatFloat();

		NetMsg.EndUnFormat();
	}

}
