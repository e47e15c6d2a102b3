/*
 * Dispatches clicks on the role board by GameObject name. Three checkboxes switch RoleBroad's tag,
 * "Model" opens partner info for the selected role id, and other buttons open FaBao selection,
 * equip effects or the general board with m_bIsSign set.
 */
using System.Collections.Generic;
using UnityEngine;

public class RoleBut : MonoBehaviour
{
	private static Dictionary<string, int> da = new Dictionary<string, int>() {};


	void OnClick()
	{
        switch (gameObject.name)
        {
        // Cases that use RoleManager's board do nothing while it is null; close and FaBao run
        // regardless, and unmatched names do nothing.
        case "Checkbox(qianghua)":
			if (RoleManager.Get().m_Broad != null) {
                RoleManager.Get().m_Broad.ChangeYuanAndEquipTag(RoleBroad.EM_TAG.TAG_QiangHua);
			}
			break;
        case "Checkbox(lianhua)":
			if (RoleManager.Get().m_Broad != null) {
                RoleManager.Get().m_Broad.ChangeYuanAndEquipTag(RoleBroad.EM_TAG.TAG_LianHua);
			}
			break;
        case "Checkbox(juese)":
			if (RoleManager.Get().m_Broad != null) {
                RoleManager.Get().m_Broad.ChangeYuanAndEquipTag(RoleBroad.EM_TAG.TAG_Skill);
			}
			break;
        case "Button(close)":
			RoleManager.Get().Show(false);
			break;
        case "Button(fabao)":
			FaBaoSelectManager.Get().Show(true);
			break;
        case "Model":
			if (RoleManager.Get().m_Broad != null) {
                PartnerInfoManager.Get().Show(true, RoleManager.Get().m_Broad.m_iCurSelRoleId, EM_GENERALTAG.TAG_GENERAL);
			}
			break;
        case "Button(gongming)":
			// This case only checks that the board exists and passes nothing from it.
			if (RoleManager.Get().m_Broad != null) {
                EquipEffectManager.Get().Show(true);
			}
			break;
        case "Button(sign)":
			if (RoleManager.Get().m_Broad != null) {
				GeneralManager.Get().Show(true);
				GeneralManager.Get().m_bIsSign = true;
			}
			break;
		}
	}
}
