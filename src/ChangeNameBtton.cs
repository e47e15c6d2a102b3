/*
 * Handles the change-name dialog's buttons and checks a proposed role name before it is sent.
 */
using System;
using UnityEngine;

public class ChangeNameBtton : DragWinProc
{
	private void Start()
	{
	}

	private void OnClick()
	{
		// Buttons are told apart by their own name and by having the ChangeNameBroad(Clone)
		// parent.
		if (base.transform.name == "Canel Button" && base.transform.parent.name == "ChangeNameBroad(Clone)")
		{
			ChangeNameManager.Get().Show(false);
		}
		else if (base.transform.name == "OK Button" && base.transform.parent.name == "ChangeNameBroad(Clone)" && ChangeNameManager.Get().m_Broad.inputLabel.text != null && this.isValidName(ChangeNameManager.Get().m_Broad.inputLabel.text))
		{
			ChangeNameManager.Get().SendNewName(ChangeNameManager.Get().m_Broad.inputLabel.text);
		}
	}

	/// <summary>
	/// Stops at the first failed rule, shows that rule's message and returns false. The rules are,
	/// in order: empty name, weighted length out of range, a forbidden character, or an abuselist
	/// entry, the last two checked on the lowercased name.
	/// </summary>
	public bool isValidName(string rolename)
	{
		if (rolename == string.Empty)
		{
			ScreenFlowWordMgr.Get().Add(14016);
			return false;
		}
		// A character for which NetHelp.CharToByteArray yields one byte weighs 1, and any other
		// character weighs 2; three one-byte characters plus two others weigh 7.
		int num = 0;
		char[] array = rolename.ToCharArray();
		for (int i = 0; i < array.Length; i++)
		{
			if (NetHelp.CharToByteArray(array[i]).Length == 1)
			{
				num++;
			}
			else
			{
				num += 2;
			}
		}
		if (num < CreateRoleManager.Get().m_NameLengthMin || num > CreateRoleManager.Get().m_NameLengthMax)
		{
			ScreenFlowWordMgr.Get().Add(14001);
			return false;
		}
		string text = rolename.ToLower();
		for (int j = 0; j < CreateRoleManager.Get().invalidchar.Length; j++)
		{
			if (text.Contains(CreateRoleManager.Get().invalidchar[j].ToString()))
			{
				ScreenFlowWordMgr.Get().Add(14023);
				return false;
			}
		}
		for (int k = 0; k < CreateRoleManager.Get().abuselist.Count; k++)
		{
			if (text.ToLower().Contains(CreateRoleManager.Get().abuselist[k] as string))
			{
				ScreenFlowWordMgr.Get().Add(14032);
				return false;
			}
		}
		return true;
	}
}
