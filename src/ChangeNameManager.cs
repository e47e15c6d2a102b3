/*
 * Singleton controller for the rename board. Show loads the board asset once through EUI and
 * toggles it, SendNewName sends the name straight to the server in a SendChangeNameMsg, and Clear
 * empties both the input label and m_NewName after the base reset.
 */
using System.Net.Sockets;
using UnityEngine;

public class ChangeNameManager:UIBase {

	private static ChangeNameManager m_Manger = null;

	public ChangeNameBroad m_Broad;

	public string m_NewName;

	public ChangeNameManager(){}

	public static ChangeNameManager Get()
	{
		if (m_Manger == null)
		{
			m_Manger = new ChangeNameManager();
			m_Manger.Init();
		}
		return m_Manger;
	}

	public override void Init()
	{
		m_Name = "ChangeNameManager";
		m_SrcName = "ChangeNameBroad";

		//优先级
		PriorityUI m_Pri = new PriorityUI(this, PriorityType.PRIOR_BAG, WeightType.WEIGHT_ONE,true);
	}

	public override void Show(bool isShow)
	{
		PrioritySet( isShow );

		if (!m_is_SendLoad)
		{
			m_is_SendLoad = true;
			EUI eui = EUI.Get();
			eui.Load(m_SrcName);
		}

		if (m_Broad != null)
		{
			m_Broad.gameObject.SetActiveRecursively(isShow);
		}
	}

	public void SendNewName(string newName)
	{
		// The name is only sent; m_NewName is not updated here.
		SendChangeNameMsg msg = new SendChangeNameMsg();
		msg.m_NewName = newName;
		msg.Send();
	}

	public override void Clear()
    {
        base.Clear();
        if (m_Broad != null)
        {
            m_Broad.inputLabel.text = string.Empty;
        }
        m_NewName = string.Empty;
    }
}
