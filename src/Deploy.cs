/*
 * Carries the settings for one popup box: timer, title and notice texts, button layout and texts,
 * two callbacks and a few display flags. A caller fills a fresh instance and hands it over, as
 * PartnerInfoBoard.ActiveSkill does with Popbox2Manager.Show.
 */
using UnityEngine;

public class Deploy
{
	//付费钻石money4的标题 都为 金币不足，日常不显示
	public bool m_bIsShowNotNotice = false; 
	//是否禁用背后操作
	public bool m_bIsFoibidOtherOperate = false;
	//是否需要时间计时
	public bool m_bIsNeedTime = false;
	//显示时间计时方向
	public string m_sTimeOtheText = string.Empty;
	public EMTIMEDIR m_eTimeDir = EMTIMEDIR.DIR_DOWN; 
	//计时长度
	public int m_iTimeSpan = 0;	
	//弹框标题
	public string m_sTitle = string.Empty;	
	//中间提示内容
	public string m_sCenterNotice = string.Empty;
	//左边部分提示
	public string m_sLeftNotice = string.Empty;
	//回调函数
	public Func1 m_Function1; 
	public Func2 m_Function2;
	//按钮种类
	public EMPOPBOXBUTTONDIR m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_VERTICAL;
	//按钮上字的个数
	public int m_iButtonWordCnt = 2;
	//按钮文本1
	public string m_sButText1= string.Empty;
	//按钮文本2
	public string m_sButText2= string.Empty;
	//动画播放完毕后再出现充值界面标志
	public bool m_bChongZhiAnimation= false;
	//是否显示右上角的X按钮
	public bool m_needXBtn = true;
	//是否有中间的对号按钮
	public bool m_needCenterBtn = true;

	/// <summary>
	/// Puts every field back to its initializer value except m_needXBtn and m_needCenterBtn, which
	/// keep their last values. Both callbacks become null, so a reused instance cannot call an old
	/// handler.
	/// </summary>
	public void Clear()
	{
		m_bIsShowNotNotice = false;
		m_bIsFoibidOtherOperate = false;
		m_bIsNeedTime = false;
		m_iTimeSpan = 0;
		m_sTimeOtheText = string.Empty;
		m_eTimeDir = EMTIMEDIR.DIR_DOWN; 
		m_sTitle = string.Empty;
		m_sCenterNotice = string.Empty;
		m_sLeftNotice = string.Empty;
		m_iButtonWordCnt = 2;
		m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_VERTICAL;
		m_sButText1= string.Empty;
		m_sButText2= string.Empty;
		m_Function1 = null;
		m_Function2 = null;
		m_bChongZhiAnimation = false;
	}
}
