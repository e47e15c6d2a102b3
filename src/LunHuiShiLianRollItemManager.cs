/*
 * Queues items dropped in the instance for rolling. Each received drop is added to DropWaitList,
 * and the board is given only the head of the queue. If the board does not exist yet, Show(true)
 * starts its load. Hiding a loaded board, or calling Clear, empties the queue. The roll time limit
 * is read from globalconf in Init.
 */
using UnityEngine;

public class LunHuiShiLianRollItemManager:UIBase
{
	public LunHuiShiLianRollItemBoard m_Board;
	public LunHuiShiLianData m_Data;

	private static LunHuiShiLianRollItemManager m_Manager;

	public LunHuiShiLianRollItemManager()
	{
	}
	
	public static LunHuiShiLianRollItemManager Get()
	{
		if(m_Manager == null)
		{
			m_Manager = new LunHuiShiLianRollItemManager();
			m_Manager.Init();
		}
		return m_Manager;
	}
	
	public override void Init()
	{
		m_Name = "LunHuiShiLianRollItemManager";
		m_SrcName = "LunHuiShiLianRollItemBoard";
		m_Data = LunHuiShiLianManager.Get().m_Data;
		
		m_Data.dropdealtime = System.Convert.ToInt32(TableManager.Get().GetTableFrom("globalconf").GetIniData("TeamworkRollTime","Value"));
	}
	
	public override void Show(bool isShow)
	{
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
				m_Board.InitClose();
			else
				m_Data.DropWaitList.Clear();
		}
	}
	
	public void RecvDropItem(int index, int itemid, int num, int remaintime)
	{
		RecvDropItemInfo temp = new RecvDropItemInfo();
		temp.Copy(index, itemid, num, remaintime);
		
		m_Data.DropWaitList.Add(temp);
		
		//加入数据列表之后显示第一个掉落物品
		if(m_Board!=null)
		{
			// The board is turned on directly, not through Show, so m_isOpen is not changed here.
			m_Board.gameObject.active = true;
			// Always passes the first queued drop, not the one just added.
			m_Board.UpdateDropList(m_Data.DropWaitList[0]);
		}
		else
		{
			Show (true);
		}
	}
	
	public override void Clear()
	{
		m_Data.DropWaitList.Clear();
		if(m_Board != null)
		{
			Show (false);
		}
	}
}
