/*
 * Singleton manager for the account registration panel. The first Show requests the ZhuceBroad
 * asset and reads the minimum and maximum lengths for the password and the account name from the
 * globalconf table, each converted to an int. Later Show calls only activate or deactivate the
 * board and recenter it when shown. BackToLogin delegates closing to the board, and Clear zeroes
 * the four limits.
 */
using System;
using UnityEngine;

public class ZhuceManager : UIBase {
	private static ZhuceManager m_Manager;

	public ZhuceBroad 		m_zcBroad;
	public ZhuceData 		m_zcData;
	public int 				m_PasswardLengthMax;		// 密码字符长度上限
	public int 				m_PasswardLengthMin;		// 密码字符长度下限
	public int 				m_NameLengthMax;			// 账号名称字符长度上限
	public int 				m_NameLengthMin;			// 账号名称字符长度下限

	/// <summary>
	/// Creates the instance on first call without running Init, so m_zcData is null until Init
	/// runs.
	/// </summary>
	public static ZhuceManager Get()
	{
		if (m_Manager == null)
		{
			m_Manager = new ZhuceManager();
		}
		
		return m_Manager;
	}

	public override void Init()
	{		
		m_Name = "ZhuceManager";
		m_SrcName = "ZhuceBroad";
		m_zcData = new ZhuceData();
	}

	public override void Show(bool isShow)
	{
		m_isOpen = isShow;
		if(!m_is_SendLoad)
		{
			m_is_SendLoad = true;
			EUI.Get().Load(m_SrcName);

			//初始化数据
			InitLengthData();
		}
		if(m_zcBroad != null)
		{
			m_zcBroad.gameObject.SetActiveRecursively(isShow);
			if(isShow)
			{
				// Each time the panel is shown, it is moved back to its parent's origin.
				m_zcBroad.transform.localPosition = Vector3.zero;
			}
		}
	}

	public override void Show()
	{
		if(m_zcBroad == null)
		{
			Show(true);
		}
		if(m_zcBroad != null)
		{
			// When the board exists, visibility is flipped from its current active state.
			Show(!m_zcBroad.gameObject.active);
		}
	}

	/// <summary>
	/// 关闭注册界面，并返回登陆界面
	/// </summary>
	public void BackToLogin()
	{
		if(m_zcBroad != null)
		{
			m_zcBroad.CloseZhuCe();
		}
	}

	/// <summary>
	/// 初始化数据
	/// </summary>
	private void InitLengthData()
	{
		// Each limit is the "Value" column of a named row in globalconf, converted with
		// Convert.ToInt32.
		Table globalconf = (Table)TableManager.Get().GetTableFrom("globalconf");
		
		m_PasswardLengthMax = Convert.ToInt32(globalconf.GetIniData("wanjiamimamax", "Value"));
		m_PasswardLengthMin = Convert.ToInt32(globalconf.GetIniData("wanjiamimamin", "Value"));
		m_NameLengthMax = Convert.ToInt32(globalconf.GetIniData("yonghumingmax", "Value"));
		m_NameLengthMin = Convert.ToInt32(globalconf.GetIniData("yonghumingmin", "Value"));
	}

	public override void Clear()
	{
		base.Clear();
		m_PasswardLengthMax = 0;		// 密码字符长度上限
		m_PasswardLengthMin = 0;		// 密码字符长度下限
		m_NameLengthMax = 0;			// 账号名称字符长度上限
		m_NameLengthMin = 0;			// 账号名称字符长度下限
	}
}
