/*
 * Holds one player's session data: troops, worn equipment, partners, friends, tasks, skills,
 * shortcuts, mail and event progress. Other code fills the public fields, and the methods derive
 * values from them. IsArrange and ArrangePartnerCnt treat an id of 0 as an empty slot.
 * GetBestPartner ranks partners with GenSort. Init must run only once, because it adds fixed
 * shortcut keys, and it shares the shortcut dictionary with ShortcutManager. SetGoalLevel reads
 * the "zhuiqiu" table to set m_GoalLevel and m_CurLevel.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using StepData;

//DataID  0-5       {YuanLai    0   WuQi   1   HuJia   2   XueGao    3   ZuoQi     4   GongJian    5}

public class MeDataCollection
{
	public int m_iTroopsCnt;			//部队数量
	public List<int> m_TroopsList = new List<int>();	//部队存储数据
	public int m_iArrangeTroopsCnt;		//上阵部队数量
	/// <summary>
	/// The first index is the DataID 0-5 from the header comment. The second index is the slot, 0
	/// to 2.
	/// </summary>
	public int[,] m_iSoldiersID = new int[6,3];								//身上穿戴的道具ID 6个类型 每个类型能穿戴3个 m_iSoldiersID[装备类型(由item表中的dataid指示)，穿戴的位置(0，1，2[每一个数字表示一个位置])]
	public Dictionary<int, DataGeneral> m_GeneralDic = new Dictionary<int, DataGeneral>();
	public Dictionary<int, DataGeneral> m_GeneralSoulDic = new Dictionary<int, DataGeneral>();		//英雄碎片字典结构
	public List<int> m_GeneralArrangeList = new List<int>();//已经装备的英雄id数据
	public int m_GoalLevel;
	public int m_CurLevel;
	/// <summary>
	/// True when any arranged slot holds a non-zero id, or when HelpfulPartnerManager reports a
	/// helpful partner, even if no slot is filled.
	/// </summary>
	public bool IsArrange()
	{
		foreach (int id in m_GeneralArrangeList)
		{
			if (id != 0)
			{
				return true;
			}
		}
		if (HelpfulPartnerManager.Get().HasHelpfulPartner())
		{
			return true;
		}
		return false;
	}

	public int ArrangePartnerCnt
	{
		get
		{
			int cnt = 0;
			foreach (int id in m_GeneralArrangeList)
			{
				if (id != 0)
				{
					cnt++;
				}
			}
			return cnt;
		}
	}

	/// <summary>
	/// Counts only the partners whose m_iPinJie is exactly 4.
	/// </summary>
	public int JiaPartnerCnt
	{
		get
		{
			int cnt = 0;
			foreach (int id in m_GeneralDic.Keys)
			{
				if (m_GeneralDic[id].m_iPinJie == 4)
				{
					cnt++;
				}
			}
			return cnt;
		}

	}

	/// <summary>
	/// Returns the top partner by attack power, then m_iPinJie, then level. Returns null when
	/// m_GeneralDic is empty. List.Sort is unstable, so the winner among exact ties is arbitrary.
	/// </summary>
	public DataGeneral GetBestPartner()
	{
		List<DataGeneral> list = new List<DataGeneral>();
		foreach (int id in m_GeneralDic.Keys)
		{
			list.Add(m_GeneralDic[id]);
		}
		//从大到小排序
		list.Sort(GenSort);

		if (list.Count > 0)
		{
			return list[0];
		}
		return null;
	}

	/// <summary>
	/// Returns -1 when x should come first, so the list is sorted in descending order. For example,
	/// two partners with attack power 100 and m_iPinJie 3 and 2 put the m_iPinJie 3 partner first.
	/// </summary>
	private int GenSort(DataGeneral x, DataGeneral y)
	{
		if (x.m_iAttackPower > y.m_iAttackPower)
		{
			return -1;
		}

		if (x.m_iAttackPower < y.m_iAttackPower)
		{
			return 1;
		}

		if (x.m_iPinJie > y.m_iPinJie)
		{
			return -1;
		}

		if (x.m_iPinJie < y.m_iPinJie)
		{
			return 1;
		}

		if (x.m_i16CurLevel > y.m_i16CurLevel)
		{
			return -1;
		}

		if (x.m_i16CurLevel < y.m_i16CurLevel)
		{
			return 1;
		}

		return 0;
	}

	public string m_sKilledByWho = string.Empty;//记录玩家的攻击者的名字
	
	public List<FrdBlkInfo> m_friendList = new List<FrdBlkInfo>();
	public List<FrdBlkInfo> m_blackList = new List<FrdBlkInfo>();
	public List<TaskStruct> m_yijieTaskList = new List<TaskStruct>();//一阶任务栏task列表
	public List<TaskStruct> m_kejieTaskList = new List<TaskStruct>();//可接任务列表
	public List<SkillAttr> m_skillList = new List<SkillAttr>();//技能列表
	public byte m_IsFirstDispatch = 1;//判断是否是新进游戏第一次弹出来签到窗口1-是;0-否
	
	public Dictionary<int, SkillAttr> m_dicSelectedLianjiList = new Dictionary<int, SkillAttr>();
	public Dictionary<int,ShortcutData> m_dicShortcutList = new Dictionary<int,ShortcutData>();
	public List<LoopTaskAttr> m_loopTaskList = new List<LoopTaskAttr>();
	public List<SkyTaskAttr> m_skyTaskList = new List<SkyTaskAttr>();
	public List<RideData> m_RideList = new List<RideData>();
	
	public List<MailItem> m_MailList = new List<MailItem>();
	public int m_iNewComerFlag;
	public int m_iNewComerIndex;
	public int m_iCurHellMapId;	//记录当前打到的血海地狱关卡
	public int m_iCurBossCnt;	//记录当前火龟boss被击杀的次数
	
	public ContinuousLoginData coutinuousLoginData;
	public bool loginReward;
	public short m_i2YuanCount; //充值元宝数量
	public bool m_bInensifyNeedRefresh;
	
	public int m_danGuardTimes;
	public int m_danGuardBestStage;			//最佳关卡数,用于显示
	public int m_danGuardHistoryBestStage;
	public enumDanStageState m_danStageState;
	public enumDanGuardState m_danGuardState;
	
	/// <summary>
	/// Dictionary.Add throws on duplicate keys, so a second call fails at slot 0.
	/// </summary>
	public void Init()
	{
		//添加快捷面板项
		for (int i = 0; i < 3; i++)
		{
			ShortcutData d = new ShortcutData();
			d.m_slotPos = i;
			m_dicShortcutList.Add(i, d);
		}
		// ShortcutManager gets this same dictionary instance, so changes made through either side
		// are seen by both.
		ShortcutManager.Get().m_dicShortcutList = m_dicShortcutList;
		
		m_skyTaskList.Add(new SkyTaskAttr());
		m_skyTaskList.Add(new SkyTaskAttr());
		m_skyTaskList.Add(new SkyTaskAttr());
	}
	
	/// <summary>
	/// Appends 13 empty lists. On an empty list they fill indexes 0 to 12; a repeated call appends
	/// 13 more.
	/// </summary>
	public void InitItemList(List<ArrayList> m_ItemList)
	{
		ArrayList list = new ArrayList();
		m_ItemList.Add(list);
		list = new ArrayList();
		m_ItemList.Add(list);
		list = new ArrayList();
		m_ItemList.Add(list);
		list = new ArrayList();
		m_ItemList.Add(list);
		list = new ArrayList();
		m_ItemList.Add(list);
		list = new ArrayList();
		m_ItemList.Add(list);
		list = new ArrayList();
		m_ItemList.Add(list);
		list = new ArrayList();
		m_ItemList.Add(list);
		list = new ArrayList();
		m_ItemList.Add(list);
		list = new ArrayList();
		m_ItemList.Add(list);
		list = new ArrayList();
		m_ItemList.Add(list);
		list = new ArrayList();
		m_ItemList.Add(list);
		list = new ArrayList();
		m_ItemList.Add(list);
	}
	
	/// <summary>
	/// Scans rows 1 to len in order. With rows of level 10 (tanchu 1), 20 (tanchu 0) and 30 (tanchu
	/// 1), a level-25 player gets goal 30 and current level 20. A level-35 player gets goal 1000
	/// and current level 35. A player below the first row's level leaves m_CurLevel unchanged.
	/// </summary>
	public void SetGoalLevel()
	{
		Table LeveUpTable = TableManager.Get().GetTableFrom("zhuiqiu");
		int roleLevel = GameMain.m_sGameMain.m_Me.GetLevel();           //代表玩家的当前等级
		int len = LeveUpTable.GetIniCount();
		int lv;
		int point;
		for(int i = 1; i <= len; i++)
		{
			lv = (Convert.ToInt32(LeveUpTable.GetIniData(i.ToString(),"level")));		
			point = (Convert.ToInt32(LeveUpTable.GetIniData(i.ToString(),"tanchu")));		
			if (roleLevel < lv  && point > 0)												//玩家等级小于当前目标等级，且目标等级可以弹出
			{
				m_GoalLevel = lv;
				break;
			}
			else																//从以低到高的顺序向后移动目标等级
			{
				// 1000 remains the goal only if no later row qualifies, because the first
				// qualifying row overwrites it and stops the loop.
				m_GoalLevel = 1000;
				//玩家的当前等级大于查找的目标等级，
				if (roleLevel >= lv)
				{
					m_CurLevel = lv;
				}
				if(i == len && roleLevel>lv)		//角色等级已经是最高等级且超过最高级的时候
				{
					m_CurLevel = roleLevel;
				}
			}
		}
	}
}
