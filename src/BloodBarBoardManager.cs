/*
 * Owns the board holding the five blood bar templates. Show loads the board prefab once and
 * LazyShow then hides every template. CreateBloodBar clones the template for a requested type into
 * a BloodBar parented under the board, and returns null while the board is not set.
 */
using UnityEngine;

/* Manager class */
public class BloodBarBoardManager : UIBase {
	private static BloodBarBoardManager m_Manager;
	
	
// Shortcut
	public BloodBarBoard m_Board;
	
	
	public static BloodBarBoardManager Get()
	{
		if(m_Manager == null)
		{
			m_Manager = new BloodBarBoardManager();
		}
		return m_Manager;
	}
	
	public override void Init()
	{
		m_Name              = "BloodBarBoardManager";
		m_SrcName			= "BloodBarBoard";
	}
	
	public override void Show()
	{
		if(m_is_SendLoad == false)
		{
			m_is_SendLoad = true;
			EUI.Get().Load(m_SrcName,LazyShow,true);
		}
	}
	
	private void LazyShow(bool isShow)
	{
        // The templates are hidden so that only the clones made from them appear.
        m_Board.m_Blue.gameObject.SetActiveRecursively(false);
        m_Board.m_Large.gameObject.SetActiveRecursively(false);
        m_Board.m_Normal.gameObject.SetActiveRecursively(false);
        m_Board.m_Vip.gameObject.SetActiveRecursively(false);
        m_Board.m_Npc.gameObject.SetActiveRecursively(false);        
	}


    public enum BloodBarType
    {
        NORMAL = 0,
        LARGE,
        BLUE,
        VIP,
        NPC,
    }

    public BloodBar CreateBloodBar(BloodBarType type)
    {
        if (m_Board == null)
            return null;

        BloodBar obj = null;
        switch (type)
        {
            case BloodBarType.NORMAL:
                obj = new BloodBar(m_Board.m_Normal);
                break;
            case BloodBarType.LARGE:
                obj = new BloodBar(m_Board.m_Large);
                break;
            case BloodBarType.BLUE:
                obj = new BloodBar(m_Board.m_Blue);
                break;
            case BloodBarType.VIP:
                obj = new BloodBar(m_Board.m_Vip);
                break;
            case BloodBarType.NPC:
                obj = new BloodBar(m_Board.m_Npc);
                break;
        }

        // Each clone records its type and gets the shared font at size 22 for its name label.
        obj.type = type;
        obj.parent = m_Board.transform;

        obj.UIName.SetLabel(GameUI.Get().m_MyFont);
        obj.UIName.SetLabelSize(22f);
        return obj;
    }
	
}
