/*
 * Routes a click on a newcomer-helper button to NewComerHelperManager by the exact, case-sensitive
 * m_Function string. It handles close, selecting by the NewComerHelperSelectionBroad index on the
 * same object, DealDuiHuan, openSina, openTencent and paging the JieDuanZhuiQiuBroad; "jiangli"
 * and unknown strings do nothing.
 */
using UnityEngine;

// 脚本挂在每一个按钮上

public class NewComerCommonButtonBroad : MonoBehaviour
{
	// 按钮功能
	public string	m_Function;
	
	private UISprite m_Sprite;
	
	// Use this for initialization
	void Start ()
	{
		m_Sprite	= gameObject.GetComponent<UISprite>();
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	void OnClick()
	{
		if( m_Function == "close" )
		{
			NewComerHelperManager.Get().Show( false );
		}
		else if( m_Function == "select" )
		{
			NewComerHelperSelectionBroad tSelectionBroad = gameObject.GetComponent<NewComerHelperSelectionBroad>() ;
			
			if( null != tSelectionBroad )
			{
				NewComerHelperManager.Get().Show( tSelectionBroad.m_Index );
			}
		} 
		else if( m_Function == "duihuan" )
		{
			NewComerHelperManager.Get().DealDuiHuan();
		}
		else if( m_Function == "opensina" )
		{
			NewComerHelperManager.Get().openSina();
		}
		else if( m_Function == "opentencent" )
		{
			NewComerHelperManager.Get().openTencent();
		}
		else if( m_Function == "jiangli")
		{
		}
		// 阶段追求首页
		else if( m_Function == "lastpage" || m_Function == "nextpage" )
		{
			// The current item is deselected before paging; a missing board or item skips this
			// step.
			JieDuanZhuiQiuBroad tJieDuanZhuiQiuBroad = NewComerHelperManager.Get().m_JieDuanZhuiQiuBroad;
			
			if( null != tJieDuanZhuiQiuBroad )
			{
				if( null != tJieDuanZhuiQiuBroad.m_CurItem )
				{
					tJieDuanZhuiQiuBroad.m_CurItem.SetSelect( false );
				}
					
				if( m_Function == "lastpage" )
				{
					tJieDuanZhuiQiuBroad.LastPage();
				}
				else
				{
					tJieDuanZhuiQiuBroad.NextPage();
				}
			}
		}
	}
}
