/*
 * Shows one friend slot in the fabao friend list. When clicked, it puts that friend into compose
 * slot 3 and records their level and guid for the luck calculation. Refresh hides the slot before
 * filling it, so empty data leaves it invisible.
 */
using UnityEngine;

public class FaBaoFirendItem : MonoBehaviour {
    public UISprite m_headimg = null;                   //显示的头像，NGUI中为Button(格子)
    public UILabel m_namelabel = null;                  //好友名字
    public UILabel m_levellabel = null;                 //好友等级
    public short m_headid = -1;             // 好友的头像ID
    private FrdBlkInfo m_mydata = null;

	void Start () 
    {
        // Head sprites are drawn from the shared heads atlas.
        m_headimg.atlas = GameUI.Get().m_HeadsAtlas;
	}

	public void Refresh(FrdBlkInfo f)
    {
        //先设状态为默认状态
        m_headimg.color = Color.clear;
        m_namelabel.color = Color.clear;
        m_levellabel.color = Color.clear;
        // Null data returns with the slot hidden, while m_mydata and m_headid keep their earlier
        // values.
        if (f == null)
        {
            return;
        }

        //    当格子确实有好友时才设置格子显示状态
        if (f.objname != string.Empty && f.objlevel != -1)
        {
            m_mydata = f;
            m_headid = f.headid;
            m_headimg.spriteName = MusterBroad.GetHeadImgName(m_headid);
            m_namelabel.text = f.objname;
            m_levellabel.text = f.objlevel.ToString();
            m_headimg.color = Color.white;
            m_namelabel.color = Color.white;
            m_levellabel.color = Color.white;
        }
	}

    void OnClick()
    {
        // A clear head colour marks a hidden slot, so clicks on empty slots do nothing.
        if (m_headimg.color != Color.clear && m_headid < 0)
        {
            FaBaoManager.Get().m_Broad.m_ComposeItemList[3].GetComponent<FaBaoItemButton>().ReFreshFriend(m_headid, m_namelabel.text);
            FaBaoManager.Get().m_Broad.FriendListBoard.SetActiveRecursively(false);
            FaBaoManager.Get().m_UseComposeFriendLevel = m_mydata.objlevel;
            FaBaoManager.Get().m_UseComposeFriendGuid = m_mydata.guid;
            FaBaoManager.Get().m_Broad.ComputeLuckValue();
        }
    }
}
