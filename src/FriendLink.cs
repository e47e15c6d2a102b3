using UnityEngine;

/// <summary>
/// One slot of the friend list page (UIFriendLists, "Item/item0".."item3"): shows the friend it is
/// given, grey while offline. A click on the slot opens the chat with that friend; its delete
/// button (UIButtonMessage, OnDelete) asks for confirmation first.
/// </summary>
public class FriendLink : MonoBehaviour
{
    public FrdBlkInfo frdblkinfo = null;

    public UILabel m_NameLabel;
    public UILabel m_LevelLabel;
    public UISprite m_HeadSprite;

    void Awake()
    {
        m_HeadSprite.atlas = GameUI.Get().m_HeadsAtlas;
    }

    public void SetValues()
    {
        if (frdblkinfo == null)
        {
            return;
        }
        m_NameLabel.text = frdblkinfo.objname;
        m_LevelLabel.text = frdblkinfo.objlevel.ToString();
        m_HeadSprite.spriteName = MusterBroad.GetHeadImgName(frdblkinfo.headid);

        Color color = frdblkinfo.isonline ? Color.white : Color.gray;
        m_NameLabel.color = color;
        m_LevelLabel.color = color;
        m_HeadSprite.color = color;
    }

    public void Clear()
    {
        frdblkinfo = null;
        m_NameLabel.text = string.Empty;
        m_LevelLabel.text = string.Empty;
    }

    void OnClick()
    {
        FriendBroad frdBroad = FriendManager.Get().frdBroad;
        if (frdblkinfo == null || frdBroad == null)
        {
            return;
        }
        FriendManager.Get().frdData.frdblkchoose = frdblkinfo;
        frdBroad.OpenChatWindow(frdblkinfo);
        FriendManager.Get().PrioritySet(true);
    }

    void OnDelete()
    {
        FriendBroad frdBroad = FriendManager.Get().frdBroad;
        if (frdblkinfo == null || frdBroad == null)
        {
            return;
        }
        FriendManager.Get().frdData.frdblkchoose = frdblkinfo;
        frdBroad.OpenDelFrdUI(frdblkinfo.objname);
        FriendManager.Get().PrioritySet(true);
    }
}
