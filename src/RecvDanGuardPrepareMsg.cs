/// <summary>
/// The dan-house guard's next stage, told after a stage is passed and after a supply is bought:
/// the stage, the house's and the role's life and the role's rage (percentages), the supply points
/// left, the supply slots (effect id, bought) and the waves (monster id, count, boss). The prepare
/// board shows it.
/// </summary>
public class RecvDanGuardPrepareMsg : NetMsg
{
    public RecvDanGuardPrepareMsg()
    {
        m_ID = 3242;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvDanGuardPrepareMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        DanGuardPrepareManager.Get().Show(true);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        DanGuardData data = DanGuardPrepareManager.Get().m_danGuardData;
        data.m_iNextStageNo = NetMsg.UnFormatInt();
        data.m_iDanHouseLife = NetMsg.UnFormatInt();
        data.m_iRoleLife = NetMsg.UnFormatInt();
        data.m_iRoleRage = NetMsg.UnFormatInt();
        data.m_iRemainSupplyPoint = NetMsg.UnFormatInt();
        data.m_supplyStateList.Clear();
        for (int i = NetMsg.UnFormatByte(); i > 0; i--)
        {
            data.m_supplyStateList.Add(new Supply(NetMsg.UnFormatByte(), NetMsg.UnFormatByte()));
        }
        data.m_monsterWaveList.Clear();
        for (int i = NetMsg.UnFormatByte(); i > 0; i--)
        {
            data.m_monsterWaveList.Add(new MonsterWave(NetMsg.UnFormatInt(), NetMsg.UnFormatInt(), NetMsg.UnFormatByte() != 0));
        }
        NetMsg.EndUnFormat();
    }
}
