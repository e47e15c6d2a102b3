/*
 * Positions a highlight panel by the lowest quality among the first four equipment entries, each
 * time the board opens. SetDataShow reads either the player's own list or the selected general's
 * equipment. It moves the panel to a height from m_TipLabelY, or hides it when the lowest quality
 * is below 3. It does nothing while RoleManager's board is absent.
 */
using UnityEngine;
using System.Collections;

public class EquipEffectManager : UIBase 
{
    private static EquipEffectManager m_Manager;
    public EquipEffectBroad m_Broad;
    /// <summary>
    /// Indexed by quality minus 3, so it needs an entry for each quality from 3 up to the highest
    /// that can occur.
    /// </summary>
    public float[] m_TipLabelY;
    public Transform m_SelectPanel;
	
    public static EquipEffectManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new EquipEffectManager();
            m_Manager.Init();
        }

        return m_Manager;
    }

    public override void Init()
    {
        m_Name = "EquipEffectManager";
        m_SrcName = "EquipEffectBroad";

    }

    public override void Show(bool isShow)
    {
        m_isOpen = isShow;

        if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }

        if (m_Broad != null)
        {
            m_Broad.gameObject.SetActiveRecursively(isShow);

            if (isShow)
            {
                SetDataShow();
            }
        }
    }

    public void SetDataShow()
    {
        
        if (RoleManager.Get().m_Broad != null)
        {
            System.Collections.ArrayList list;

            // -1 means no general is selected, so the player's item list 0 is used; otherwise the
            // general's equipment list is looked up by id.
            if (RoleManager.Get().m_Broad.m_iCurSelRoleId == -1)
            {
                list = GameMain.m_sGameMain.m_Me.m_ItemList[0];
            }
            else
            {
                list = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[RoleManager.Get().m_Broad.m_iCurSelRoleId].m_EquipList;
            }
            // Starts at 8 and keeps the minimum over entries 0 to 3, which must all be Item
            // objects: qualities 5, 4, 6, 3 give 3, which places the panel at m_TipLabelY[0].
            int minQuality = 8;
            for (int i = 0; i < 4; i++)
            {
                minQuality =Mathf.Min(minQuality, (int)(list[i] as Item).attribute_normal.itemQuality);
            }
            if (minQuality >= 3)
            {
                Vector3 pos = m_SelectPanel.transform.localPosition;
                pos.y = m_TipLabelY[minQuality - 3];
                m_SelectPanel.transform.localPosition = pos;
                m_SelectPanel.transform.localScale = Vector3.one;

            }
            else
            {
                // Scaling to zero hides the panel without deactivating it.
                m_SelectPanel.transform.localScale = Vector3.zero;
            }
        }
    }
    public override void Clear()
    {
        base.Clear();
        
    }


}
