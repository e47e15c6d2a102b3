/*
 * Five server replies for a guard feature, each a binary NetMsg whose payload after the common
 * head is a single result byte. Every class follows the same path: Execute calls UnFomatMsg to
 * fill iErrorId, then maps that byte to feedback. The feedback is a floating text id through
 * ScreenFlowWordMgr, the shared YuanBaoBuZu prompt, or a refresh on DanGuardCoverManager. FomatMsg
 * writes the same head-plus-byte layout, so the two must change together. Result values that no
 * branch handles produce no feedback at all.
 */
using System;

public class SeReDanGuardBuffMsg : NetMsg
{
    /// <summary>
    /// Casting the received byte to this enum never fails; a byte with no named member simply
    /// matches no case in Execute.
    /// </summary>
    private enum DANHOUSE_DOUBLEAWARD_RESULT
    {
        DOUBLEAWARD_SUCCEED = 0, //双倍成功
        DOUBLEAWARD_NOTENOUGH_MALLMONEY = 1, //商城元宝不足
        DOUBLEAWARD_READYEXIST = 2, //已经有双倍buff
    }

	/// <summary>
	/// Set only by UnFomatMsg, so it holds the server's result only after Execute has unpacked a
	/// reply.
	/// </summary>
	public byte iErrorId;									//错误ID


	public SeReDanGuardBuffMsg()
	{
		// m_ID selects this message type; m_MsgLen starts at 0 and m_Secret gets the same 123 as
		// the other binary messages in these files.
		m_ID = 1127;	//参考AAProtoCalss.AAProtoClassDefine.AA_BATTLE_MSG_DEFINE_BEGIN
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override NetMsg Clone()
	{
		// Returns a blank instance; the received iErrorId is not carried over.
		return new SeReDanGuardBuffMsg();
	}

	public override void Execute(Byte[] Data, int Index, int Cnt)
	{
        // Must run before the switch, otherwise iErrorId still holds its previous or default
        // value.
        UnFomatMsg(Data, Index, Cnt);

        switch ((DANHOUSE_DOUBLEAWARD_RESULT)iErrorId)
        {
            case DANHOUSE_DOUBLEAWARD_RESULT.DOUBLEAWARD_SUCCEED:
                // Success refreshes the double buff display without showing any text.
                DanGuardCoverManager.Get().UpdateDoubleBuffUI();
                break;
            case DANHOUSE_DOUBLEAWARD_RESULT.DOUBLEAWARD_NOTENOUGH_MALLMONEY:
                ScreenFlowWordMgr.Get().YuanBaoBuZu();
                break;
            case DANHOUSE_DOUBLEAWARD_RESULT.DOUBLEAWARD_READYEXIST:
                ScreenFlowWordMgr.Get().Add(10560);
                break;
        }

	}

	/// <summary>
	/// Reads the head and then one byte, the exact order FomatMsg writes; a new field has to be
	/// added at the same position in both.
	/// </summary>
	public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		BeginUnFormat(Data, Index, Cnt);

        UnFormatHead();

        iErrorId = UnFormatByte();

		EndUnFormat();
	}

	public override byte[] FomatMsg()
	{
        BeginFormat();

        FormatHead();

        FormatByte(iErrorId);

		return EndFormat();
	}

}

public class SeReDanGuardChallengeMsg : NetMsg
{
	public byte iErrorId;
	public SeReDanGuardChallengeMsg()
	{
        m_ID = 938;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override NetMsg Clone()
	{
		return new SeReDanGuardChallengeMsg();
	}

	public override void Execute(Byte[] Data, int Index, int Cnt)
	{
		UnFomatMsg(Data, Index, Cnt);
		// Only a result of 1 gives feedback; 0 and every other value are silent.
		if (iErrorId == 1) 
		{
            ScreenFlowWordMgr.Get().Add(10179);
		}
	}

	public override void UnFomatMsg(byte[] Data, int Index, int Cnt)

	{

        BeginUnFormat(Data, Index, Cnt);

        UnFormatHead();

		iErrorId = UnFormatByte();

        EndUnFormat();

	}

	public override byte[] FomatMsg()

	{

        BeginFormat();

        FormatHead();

		FormatByte(iErrorId);

		return EndFormat();

	}

}

public class SeReDanGuardFinishSweepMsg : NetMsg
{
    /// <summary>
    /// Values 1 and 2 are the handled failures; anything from 3 up falls through the switch with no
    /// message.
    /// </summary>
    private enum SWEEP_FINISH
    {
        SWEEP_FINISH_SUCCEED = 0, //扫荡完成成功
        SWEEP_FINISH_NOTENOUGH_MALLMONEY = 1, //神石不足
        SWEEP_FINISH_NOTINSWEEP = 2, //没有在扫荡
    }

	public byte iErrorId;
	public SeReDanGuardFinishSweepMsg()
	{
        m_ID = 1130;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override NetMsg Clone()
	{
		return new SeReDanGuardFinishSweepMsg();
	}

	public override void Execute(Byte[] Data, int Index, int Cnt)
	{
		UnFomatMsg(Data, Index, Cnt);

        switch ((SWEEP_FINISH)iErrorId)
        {
            case SWEEP_FINISH.SWEEP_FINISH_SUCCEED:
                ScreenFlowWordMgr.Get().Add(10562);
                break;
            case SWEEP_FINISH.SWEEP_FINISH_NOTENOUGH_MALLMONEY:
                // The low-currency case reuses YuanBaoBuZu, the same prompt the buff reply shows
                // for its value 1.
                ScreenFlowWordMgr.Get().YuanBaoBuZu();
                break;
            case SWEEP_FINISH.SWEEP_FINISH_NOTINSWEEP:
                ScreenFlowWordMgr.Get().Add(10561);
                break;
        }
	}

	public override void UnFomatMsg(byte[] Data, int Index, int Cnt)

	{

        BeginUnFormat(Data, Index, Cnt);

        UnFormatHead();

		iErrorId = UnFormatByte();

        EndUnFormat();

	}

	public override byte[] FomatMsg()

	{

        BeginFormat();

        FormatHead();

		FormatByte(iErrorId);

		return EndFormat();

	}

}

public class SeReDanGuardSweepAwardMsg : NetMsg
{
	public byte iErrorId;
	public SeReDanGuardSweepAwardMsg()
	{
        m_ID = 1131;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override NetMsg Clone()
	{
		return new SeReDanGuardSweepAwardMsg();
	}

	public override void Execute(Byte[] Data, int Index, int Cnt)
	{
		UnFomatMsg(Data, Index, Cnt);
		// 0 shows text 10050 and also refreshes the cover through UpdateCover4; 1 and 2 only show
		// text; any other value does nothing.
		if (iErrorId == 0) 
		{
            ScreenFlowWordMgr.Get().Add(10050);
            DanGuardCoverManager.Get().UpdateCover4();
		}
		else if(iErrorId == 1)
		{
            ScreenFlowWordMgr.Get().Add(10564);
		}
		else if(iErrorId == 2)
		{
            ScreenFlowWordMgr.Get().Add(10563);
		}
	}

	public override void UnFomatMsg(byte[] Data, int Index, int Cnt)

	{

        BeginUnFormat(Data, Index, Cnt);

        UnFormatHead();

		iErrorId = UnFormatByte();

        EndUnFormat();

	}

	public override byte[] FomatMsg()

	{

        BeginFormat();

        FormatHead();

		FormatByte(iErrorId);

		return EndFormat();

	}

}

public class SeReDanGuardSweepMsg : NetMsg
{
	public byte iErrorId;									//错误ID
	/// <summary>
	/// Each of the five outcomes maps to its own text id in Execute; no branch of this reply
	/// touches DanGuardCoverManager.
	/// </summary>
	private enum DANHOUSESWEEP_RESULT
	{
		DANHOUSESWEEP_SUCCEED = 0,  				//扫荡建筑成功01
		DANHOUSESWEEP_NOTENOUGH = 1,   				//神石不足01
		DANHOUSESWEEP_NOTSWEEP = 2,  				//扫荡次数不足01
		DANHOUSESWEEP_SWEEP = 3,  					//扫荡建筑阶段性完成01
		DANHOUSESWEEP_OTHER = 4,					//扫荡失败请再次尝试	01
	};
	
	public SeReDanGuardSweepMsg()
	{
        m_ID = 1128;
		m_MsgLen = 0;
		m_Secret = 123;
	}


	public override NetMsg Clone()
	{
		
		return new SeReDanGuardSweepMsg();
		
	}
	
	public override void Execute(Byte[] Data, int Index, int Cnt)
	{
		
		UnFomatMsg(Data, Index, Cnt);

        // A byte above 4 has no case and shows nothing.
        switch( (DANHOUSESWEEP_RESULT)iErrorId )
        {
            case DANHOUSESWEEP_RESULT.DANHOUSESWEEP_SUCCEED:
			ScreenFlowWordMgr.Get().Add(10555);
                break;

            case DANHOUSESWEEP_RESULT.DANHOUSESWEEP_NOTENOUGH:
			// Same text id that SeReDanGuardChallengeMsg shows for its result 1.
			ScreenFlowWordMgr.Get().Add(10179);
                break;

            case DANHOUSESWEEP_RESULT.DANHOUSESWEEP_NOTSWEEP:
			ScreenFlowWordMgr.Get().Add(12565);
                break;

            case DANHOUSESWEEP_RESULT.DANHOUSESWEEP_SWEEP:
			ScreenFlowWordMgr.Get().Add(10554);
                break;

            case DANHOUSESWEEP_RESULT.DANHOUSESWEEP_OTHER:
			ScreenFlowWordMgr.Get().Add(10142);
                break;
        }
	}


	public override void UnFomatMsg(byte[] Data, int Index, int Cnt)

	{
		
		BeginUnFormat(Data, Index, Cnt);
		
		UnFormatHead();

		iErrorId = UnFormatByte();
		
		EndUnFormat();
		
	}
	
	public override byte[] FomatMsg()

	{

        BeginFormat();

        FormatHead();
		
		FormatByte(iErrorId);

		return EndFormat();

	}

}
