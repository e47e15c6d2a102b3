/*
 * The muster board is shown through a lazily created singleton that keeps a MusterData snapshot of
 * a DataRole. InitData fills every field and UpdateHP refreshes only the current values and level,
 * and both set m_IsChanged so readers can tell the snapshot moved. Show requests the board's load
 * on the first call, then toggles it and, when showing, refreshes the local player's buff UI and
 * resets the board. Init must run first, since mmstData is created there.
 */
using UnityEngine;

public class MusterManager : UIBase 
{
	static MusterManager m_Manager = null;
	private GameObject musterObj = null;
	
	public MusterData     mmstData = null;
	public MusterBroad    mbd = null;
	
	public  MusterManager()
	{
		
	}
	
	public static MusterManager Get()
	{
		if (null == m_Manager)
		{
			m_Manager = new MusterManager();
		}
		
		return m_Manager;
	}

	public  override void Init()
	{
		m_Name = "MusterManager";
		m_SrcName = "MusterBroad";
		mmstData = new MusterData();		
	}
	
	public  override void Show(bool isShow)
	{
		m_isOpen = isShow;
		
		if (!m_is_SendLoad)
		{
			m_is_SendLoad = true;
			EUI.Get().Load(m_SrcName);
		}
		
		if (null != mbd)
		{
			mbd.gameObject.SetActiveRecursively(isShow);
			
			if (isShow)
			{
				BufferBroad.Get().ShowBuffUI(GameMain.m_sGameMain.m_Me);
				mbd.Reset();
			}
		}
	}
	
	/// <summary>
	/// Maximum HP, MP and anger and the name come only from InitData, so InitData must run before
	/// this for the bars to have limits.
	/// </summary>
	public  void UpdateHP(DataRole dr)
	{
		mmstData.m_CurHP = dr.m_CurHp;
		mmstData.m_CurMP = dr.m_CurMp;
		mmstData.m_CurAnger = dr.m_CurAnger;
		mmstData.m_Level = dr.m_Level;
		mmstData.m_IsChanged = true;
	}
	
	public  void InitData(DataRole dr)
	{
		mmstData.textName = dr.m_Name;
		mmstData.m_Level = dr.m_Level;
		mmstData.m_CurHP = dr.m_CurHp;
		mmstData.m_MaxHP = dr.m_MaxHp;
		mmstData.m_CurMP = dr.m_CurMp;
		mmstData.m_MaxMP = dr.m_MaxMp;
		mmstData.m_CurAnger = dr.m_CurAnger;
		mmstData.m_MaxAnger = dr.m_MaxAnger;
		mmstData.m_HeadImgID = dr.m_HeadImgID;
		mmstData.m_IsChanged = true;
	}
	
	/// <summary>
	/// 查看信息
	/// </summary>
	/// <param name="guid"></param>
	public void ViewInfo(long guid,byte isAthleticScene = 0)
	{
		SendSeeOtherMsg ssom = new SendSeeOtherMsg ();
		ssom.m_guid = guid;
		//XT_See_Other_Player。同场竞技界面内点击头像，互术技能打开玩家信息的时候，需求传是否是同场竞技的界面，批量调用界面为0，其余值为1
		ssom.m_IsAthleticScene =isAthleticScene;  
		// The request is only sent; nothing in this manager changes.
		ssom.Send ();
	}
	
	/// <summary>
	/// Does nothing until the board is loaded and assigned to mbd.
	/// </summary>
	public  void ChangeName()
	{
		if (null != mbd)
		{
			mbd.ChangeName();
		}
	}
	
}
