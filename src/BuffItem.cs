/*
 * Drives one buff icon slot. NewBuff fills and shows it, and Clear empties and hides it, dropping
 * the tooltip if it is hovered. Hovering shows the buff's description from the "buff" table plus
 * its time. Double-clicking a permanent buff asks the server to remove it.
 */
using UnityEngine;


public class BuffItem : MonoBehaviour 
{
	public BuffObj m_buffobj;
	private UISprite m_sprIcon;
	private string m_sTime=string.Empty;
	private string m_des=string.Empty;
	public int m_iBuffId;
	public int m_eBuffType;
	
	private Table temp;
	
	private bool m_isHover=false;
	void Start () 
	{
 		temp = TableManager.Get().GetTableFrom("buff");
		m_sprIcon = transform.GetComponent<UISprite>();
	}
	
	
	void Update () 
	{
		
	}
	
	//双击解除buffer
	void OnDoublePressed()
	{
		//only for permanent buffer
		if(m_eBuffType == (int)bufEffectType.BET_PERMANENT)
		{
			SendDelBuffMsg msg=new SendDelBuffMsg();
			msg.m_MusterGUID=GameMain.m_sGameMain.m_Me.GetGUID();
			msg.m_buffID=m_iBuffId;
			msg.Send();
		}
	}
	void OnHover(bool isHover)
	{
 	   m_isHover=isHover;
	   // A buff ID of 0 marks a slot emptied by Clear, so no tooltip is built. The hover state is
	   // still recorded first, so that Clear knows whether to hide the tooltip.
	   if(m_iBuffId==0)return;
	   m_des=temp.GetIniData(m_iBuffId.ToString(),"des");
	   m_sTime =  BufferBroad.Get().TimeFormat(m_buffobj.timespan*1000);
		//为了句子较工整，每行都放20个字（含标点符号）
		int lineCount=(m_des.Length%20==0)?(m_des.Length/20):(m_des.Length/20+1);
		// Inserts a newline after every 20 characters, shifting each position by the newlines
		// already inserted. For example, a 45-character text gives lineCount 3 and newlines at
		// positions 20 and 41, leaving lines of 20, 20 and 5 characters.
		for(int i=1;i<lineCount;i++)
		{
			m_des=m_des.Insert(20*i+i-1,"\n");
		}
        m_des = m_des + "\n" + m_sTime;
		MainBroad.SetTipsByContent(m_des,isHover);
	}
	public void Reset()
	{
		
	}
	
	public void NewBuff(BuffObj obj)
	{
		gameObject.SetActiveRecursively(true);
		m_buffobj = obj;
		m_iBuffId = obj.m_iBuffID;
		m_eBuffType = obj.m_iType;
	}
	public void Clear()
	{
		if(m_isHover)
		{
			MainBroad.SetTipsByContent(string.Empty,false);
		}
		m_iBuffId = 0;
		m_eBuffType = 0;
		gameObject.SetActiveRecursively(false);
	}
}
