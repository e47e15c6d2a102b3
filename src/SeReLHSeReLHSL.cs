/*
 * Two team-trial notifications read from binary payloads. SeReLHSLBeginFightMsg reads one byte and
 * hands it, cast to TeamWorkMapSpcState, to LunHuiShiLianPrepareManager. SeReLHSLInviteInfoMsg
 * reads an inviter's name, profession, gender, level and map id and passes them as one
 * LHSLInviteInfo to LunHuiShiLianInviteManager.
 */
using System;

//轮回试炼开始挑战通知
public class SeReLHSLBeginFightMsg : NetMsg
{
	private byte para;

	public SeReLHSLBeginFightMsg()
	{
        m_ID = 1066; //参考AAProtoCalss.AAProtoClassDefine.AA_TEAMWORK_MSG_DEFINE_BEGIN
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override Byte[] FomatMsg()
	{

        BeginFormat();

        FormatHead();

		FormatByte(para);

        return EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SeReLHSLBeginFightMsg();
	}

	public override void Execute(byte[] Data, int Index, int Cnt)
	{
        UnFomatMsg(Data, Index, Cnt);

        // The cast has no range check, so any byte value is forwarded, including ones with no
        // named state.
        LunHuiShiLianPrepareManager.Get().UpdateSpcState((TeamWorkMapSpcState)para);
	}
	

	public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	 {
        BeginUnFormat(Data, Index, Cnt);

		UnFormatHead();

        para = UnFormatByte();

		EndUnFormat();
	}
}

//轮回试炼期间收到通知
public class SeReLHSLInviteInfoMsg : NetMsg
{
	private String strInviterName;		//邀请者昵称
	private byte iPro;					//邀请者职业
	private byte iGender;				//邀请者性别
	private int iInviterLevel;			//邀请者等级
	private int iTeamWorkMapId;			//战场地图ID

	public SeReLHSLInviteInfoMsg()
	{
        m_ID = 1136; //参考AAProtoCalss.AAProtoClassDefine.AA_TEAMWORK_MSG_DEFINE_BEGIN
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override Byte[] FomatMsg()
	{
        BeginFormat();

        FormatHead();

		// Only the head and a constant byte 1 are sent; the invite fields are never written.
		FormatByte(1);

		return EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SeReLHSLInviteInfoMsg();
	}

	public override void Execute(byte[] Data, int Index, int Cnt)
	{
        UnFomatMsg(Data, Index, Cnt);
		//记录邀请信息，在挑战机轮回试炼 界面显示红点
        LHSLInviteInfo info = new LHSLInviteInfo(strInviterName, iPro, iGender, iInviterLevel, iTeamWorkMapId);
        LunHuiShiLianInviteManager.Get().NewInviteInfo(info);
	}

	public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	 {
        BeginUnFormat(Data, Index, Cnt);

		UnFormatHead();

		// The order string, byte, byte, int, int must match the sender exactly, since each read
		// advances the same cursor.
		strInviterName = UnFormatString();
		iPro = UnFormatByte();
		iGender = UnFormatByte();
		iInviterLevel = UnFormatInt();
		iTeamWorkMapId = UnFormatInt();

		EndUnFormat();
	}
}
