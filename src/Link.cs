/*
 * Holds a chat link's type, role id and name, and opens that role's detail when the link is
 * clicked.
 */
using UnityEngine;

public class Link : MonoBehaviour
{
	public int type;

	public long id;

	public string fname = string.Empty;

	public void Copy(int linktype, long roleid, string rolename)
	{
		this.type = linktype;
		this.id = roleid;
		this.fname = rolename;
	}

	private void OnClick()
	{
		// Type 1, the player's own id and id 0 are ignored; for any other link the detail opens
		// and the chat window closes.
		if (this.type != 1 && this.id != GameMain.m_sGameMain.m_Me.GetGUID() && this.id != 0L)
		{
			OtherDetailManager.Get().SetData(this.id, this.fname, true);
			OtherDetailManager.Get().Show(true);
			ChatManager.Get().Show(false);
		}
	}
}
