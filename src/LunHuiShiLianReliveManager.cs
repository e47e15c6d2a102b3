/*
 * Handles reviving a fallen partner for a diamond (YuanBao) cost. Show(bool, int) checks the
 * revive count against the limit from globalconf before opening the board. ReliveJudge then
 * compares the player's YuanBao with the price of the next revive, sends a normal or advanced
 * revive request, and always closes the board. Prices come from the diedrelive table, and the
 * revive count, limit, partner id and revive type are all read from the shared LunHuiShiLianData.
 */
using UnityEngine;

public class LunHuiShiLianReliveManager:UIBase
{
	public LunHuiShiLianReliveBoard m_Board;
	public LunHuiShiLianData m_Data;

	private static LunHuiShiLianReliveManager m_Manager;
	private Table m_diedreliveTable;
	
	public LunHuiShiLianReliveManager()
	{
	}
	
	public static LunHuiShiLianReliveManager Get()
	{
		if(m_Manager == null)
		{
			m_Manager = new LunHuiShiLianReliveManager();
			m_Manager.Init();
		}
		return m_Manager;
	}
	
	public override void Init()
	{
		m_Name = "LunHuiShiLianReliveManager";
		m_SrcName = "LunHuiShiLianReliveBoard";
		
		m_Data = LunHuiShiLianManager.Get().m_Data;
		
		m_diedreliveTable = TableManager.Get().GetTableFrom("diedrelive");
		m_Data.m_maxReliveTimes = System.Convert.ToInt32(TableManager.Get().GetTableFrom("globalconf").GetIniData("Teamworkrelivetime","Value"));
	}
	
	public override void Show(bool isShow)
	{
		// Unlike the prepare panel, a hide request here also triggers the board load if it was
		// never requested.
		m_isOpen = isShow;
		if(!m_is_SendLoad)
		{
			m_is_SendLoad = true;
			EUI.Get().Load(m_SrcName);
		}
		if(m_Board != null)
		{
			m_Board.gameObject.SetActiveRecursively(isShow);
			
			if(isShow)
				m_Board.SetUIInfo ();
		}
	}
	
	//次数判断
	public void Show(bool isShow, int partnerid)
	{
		// When the limit is reached, a notice is shown and the partner id is left unchanged.
		if(m_Data.m_reliveTimes >= m_Data.m_maxReliveTimes)
			ScreenFlowWordMgr.Get().Add(10237);
		else
		{
			m_Data.m_relivePartnerId = partnerid;
			Show(true);
		}
	}
	
	//确认复活
	public void ReliveJudge()
	{
		// Any type other than RELIVE_NORMAL is sent as RELIVE_ADVANCE.
		if((ReliveType)m_Data.m_curReliveType == ReliveType.RELIVE_NORMAL)
		{
			if(GameMain.m_sGameMain.m_Me.GetYuanBao() < ReliveCostMoney(true))
			{
				ScreenFlowWordMgr.Get().YuanBaoBuZu();
			}
			else
			{
				SendLHSLRelivePartnerMsg temp = new SendLHSLRelivePartnerMsg();
				temp.iRoleId = GameMain.m_sGameMain.m_Me.GetGUID();
				temp.iPartnerId = m_Data.m_relivePartnerId;
				temp.iOperateType = (int)ReliveType.RELIVE_NORMAL;
				temp.Send();
			}
		}
		else
		{
			if(GameMain.m_sGameMain.m_Me.GetYuanBao() < ReliveCostMoney(false))
			{
				ScreenFlowWordMgr.Get().YuanBaoBuZu();
			}
			else
			{
				SendLHSLRelivePartnerMsg temp = new SendLHSLRelivePartnerMsg();
				temp.iRoleId = GameMain.m_sGameMain.m_Me.GetGUID();
				temp.iPartnerId = m_Data.m_relivePartnerId;
				temp.iOperateType = (int)ReliveType.RELIVE_ADVANCE;
				temp.Send();
			}
		}
		
		// Runs whether or not the request was sent, so a failed YuanBao check also closes the
		// board.
		Show(false);
	}
	
	//元宝
	public int ReliveCostMoney(bool normal)
	{
		int costgold = 0;
		if(normal == true)
		{
			// The row key is the number of the next revive: with m_reliveTimes at 0, row "1" is
			// read. The normal price comes from teampartnerneedGold and the advanced price from
			// advancerelivecost.
			costgold = System.Convert.ToInt32(m_diedreliveTable.GetIniData((Get().m_Data.m_reliveTimes + 1).ToString(), "teampartnerneedGold"));
		}
		else
		{
			costgold = System.Convert.ToInt32(m_diedreliveTable.GetIniData((Get().m_Data.m_reliveTimes + 1).ToString(), "advancerelivecost"));
		}
		
		return costgold;
	}
}
