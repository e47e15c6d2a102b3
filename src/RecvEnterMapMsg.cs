/*
 * Decodes the server's enter-map message (names, ids, spawn position, facing, scene rules) and
 * applies it through doEnterMapNext, which hands everything to GameMain.SetGoToScene. If the saved
 * DownloadComplete flag is not 1 and the map is not a packed level, Execute shows the in-game
 * download board and registers doEnterMapNext as the resource-finished callback instead of calling
 * it. The decoded fields stay on the instance for that later call.
 */
using System;
using UnityEngine;

public class RecvEnterMapMsg : NetMsg
{
	private string mapChineseName;

	private string mapName;

	private int mapId;

	private long instanceId;

	private Vector3 pos = default(Vector3);

	private float angle;

	private int mapType;

	private int pvpType;

	private int reliveTime;

	private int lineId;

	private int sceneWidth;

	private int sceneHeight;

	private int areaType;

	private byte mode;

	private byte isFirstDispatch = 1;



	public RecvEnterMapMsg()
	{
		this.m_ID = 71;
		this.m_MsgLen = 0;
		this.m_Secret = 789;
	}

	public override byte[] FomatMsg()
	{
		return null;
	}

	public override NetMsg Clone()
	{
		return new RecvEnterMapMsg();
	}

	public override void Execute(byte[] Data, int Index, int Cnt)
	{
		this.UnFomatMsg(Data, Index, Cnt);
		if (PlayerPrefs.GetInt("DownloadComplete", 0) == 1)
		{
			this.doEnterMapNext();
		}
		else
		{
			if (GameMain.m_sGameMain.isPackedLevel(this.mapId))
			{
				this.doEnterMapNext();
				return;
			}
			DownloadGameLevelDataBoardManager.Get().setType(DownloadGameLevelDataBoardManager.EShowType.InGame);
			DownloadGameLevelDataBoardManager.Get().Show(true);
			ResourceUpdateBoardManager.Get().setResourceFinishUpdateFunc(new ResourceFinishUpdateFunc(this.doEnterMapNext));
		}
	}

	public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		NetMsg.BeginUnFormat(Data, Index, Cnt);
		this.UnFormatHead();
		this.mapChineseName = NetMsg.UnFormatString();
		this.mapName = NetMsg.UnFormatString();
		this.mapId = NetMsg.UnFormatInt();
		this.instanceId = NetMsg.UnFormatInt64();
		// X and Z arrive as fixed-point integers scaled by 1024, while Y is read unscaled; e.g. a
		// raw 5120 gives x = 5.0.
		this.pos.x = (float)NetMsg.UnFormatInt() / 1024f;
		this.pos.z = (float)NetMsg.UnFormatInt() / 1024f;
		this.pos.y = (float)NetMsg.UnFormatInt();
		this.angle = NetMsg.UnFormatFloat();
		this.mapType = NetMsg.UnFormatInt();
		this.pvpType = NetMsg.UnFormatInt();
		this.reliveTime = NetMsg.UnFormatInt();
		this.lineId = NetMsg.UnFormatInt();
		// Integer division by 1024 truncates, so a raw 3000 gives a width of 2.
		this.sceneWidth = NetMsg.UnFormatInt() / 1024;
		this.sceneHeight = NetMsg.UnFormatInt() / 1024;
		this.areaType = NetMsg.UnFormatInt();
		this.isFirstDispatch = NetMsg.UnFormatByte();
		this.mode = NetMsg.UnFormatByte();
		NetMsg.EndUnFormat();
	}

	private void doEnterMapNext()
	{
		int num = this.mapId;
		// For map 8100 the instance id, cast down to int, is used as the scene id instead of the
		// map id.
		if (this.mapId == 8100)
		{
			num = (int)this.instanceId;
		}
		GuajiManager.Get().ExitGuaji();
		new ObjActionCommond_ZhanLi(GameMain.m_sGameMain.m_Me);
		GameMain.m_sGameMain.m_Me.m_Data.m_IsFirstDispatch = this.isFirstDispatch;
		// A line change clears ObjManager before the scene switch; staying on the same line keeps
		// its objects.
		if (GameMain.m_sGameMain.m_iCurLineId != this.lineId)
		{
			GameMain.m_sGameMain.m_iCurLineId = this.lineId;
			ObjManager.Get().Clear();
		}
		// The received display name is replaced by the map_name table entry keyed by mapId, not by
		// num.
		this.mapChineseName = TableManager.Get().GetTableFrom("map_name").GetIniData(this.mapId.ToString(), "name");
		GameMain.m_sGameMain.SetGoToScene(num, this.mapName, this.mapChineseName, this.pos, this.angle, this.mapType, this.pvpType, this.reliveTime, this.sceneWidth, this.sceneHeight, this.areaType, this.lineId, this.mode);
		DataRole.SPVPType = this.pvpType;
		WindowTaskManager.Get().ClearEffectDic();
		GuardWarManager.Get().SetSceneTypeByMap(num);
		AttackPowerChangeManager.Get().m_Data.beginCalculate = false;
	}
}
