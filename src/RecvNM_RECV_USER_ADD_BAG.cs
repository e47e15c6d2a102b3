/*
 * Updates the bag or storage slot count after an expansion. UnFomatMsg reads a type byte and a
 * count byte. Execute writes the count into the player data for the matching container, and into
 * its panel when that panel object exists. Any other type is ignored.
 */
using UnityEngine;

public class RecvNM_RECV_USER_ADD_BAG:NetMsg
{
    byte type;          // 1 仓库  2 背包
    /// <summary>
    /// Held in a byte, so the count ranges from 0 to 255.
    /// </summary>
    byte count;         // 当前格子数    
    public RecvNM_RECV_USER_ADD_BAG()
    {
        m_ID = 47;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvNM_RECV_USER_ADD_BAG();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        if (type == (byte)eBagCangkuType.BAG)
        {
            if (null != BagItemMsg.bagForMSG)
            {
                BagBroad bb = BagItemMsg.bagForMSG.GetComponent<BagBroad>();
                bb.bagItemNumber = count;
            }
            GameMain.m_sGameMain.m_Me.m_PlayerData.m_BagItemCount = count;
        }
        else if (type == (byte)eBagCangkuType.CANGKU)
        {
            if (null != CangkuManager.Get().mbd)
            {
                CangkuManager.Get().mbd.bagItemNumber = count;
            }
            GameMain.m_sGameMain.m_Me.m_PlayerData.m_CangkuItemCount = count;
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);

        UnFormatHead();

        type = NetMsg.UnFormatByte();
        count = NetMsg.UnFormatByte();

        NetMsg.EndUnFormat();
    }
}
