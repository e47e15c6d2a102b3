using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The treasure (fabao) board. The main page lists the player's treasures four at a time; the
/// chosen one shows with its guardian partners, its luck and the upgrade: a target kind picked in
/// the direction panel, raised with the three blessing items. The compose page merges two
/// treasures of one quality (A and B) into the result R, with luck added by compose items and by
/// a helping friend. The slots are FaBaoItemButtons; the buttons are FaBaoButtons.
/// </summary>
public class FaBaoBroad : MonoBehaviour
{
    public GameObject m_MainFaBao;
    public GameObject m_FaBaoCompose;
    public GameObject m_UpDirection;
    public GameObject FriendListBoard;
    public GameObject m_SelGO;
    public GameObject m_MaskObj;

    // The two tabs: dark and lit image of each.
    public UISprite m_fabaoimg;
    public UISprite m_fabaodianliangimg;
    public UISprite m_fabaohechengimg;
    public UISprite m_fabaohechengdianliangimg;

    // Main page.
    public List<FaBaoItemButton> m_FaBaoItemList = new List<FaBaoItemButton>();     //法宝列表
    public FaBaoItemButton m_ProtectFaBao;                                            //选中的法宝
    public List<FaBaoItemButton> m_PartnerItemList = new List<FaBaoItemButton>();   //护法伙伴
    public FaBaoItemButton m_DestFaBao;                                               //升级目标
    public List<FaBaoItemButton> m_DirectionItemList = new List<FaBaoItemButton>(); //升级方向
    /// <summary>
    /// The blessing item slots; m_UpItemIdList holds their item numbers.
    /// </summary>
    public List<GameObject> m_UpItemlist = new List<GameObject>();
    public List<int> m_UpItemIdList = new List<int>();
    public UISlider m_LuckSlider;
    public UILabel m_LuckLabel;

    // Compose page.
    public List<FaBaoItemButton> m_ComposeFaBaoList = new List<FaBaoItemButton>();
    public GameObject ComposeA;
    public GameObject ComposeB;
    public GameObject ComposeR;
    /// <summary>
    /// Slots 0 to 2 are the compose items (item numbers in m_ComposeItemIdList), slot 3 the
    /// helping friend.
    /// </summary>
    public List<GameObject> m_ComposeItemList = new List<GameObject>();
    public List<int> m_ComposeItemIdList = new List<int>();
    public UILabel m_ComposeLuckValue;
    public List<FaBaoFirendItem> m_FriendItemList = new List<FaBaoFirendItem>();

    private int m_ComposePage = 0;
    private int m_FriendPage = 0;

    void Start()
    {
        FaBaoManager.Get().m_Broad = this;
        GameUI.Get().m_GameList.Add(FaBaoManager.Get());
        gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
        FillItems(m_UpItemlist, m_UpItemIdList);
        Reset();
    }

    /// <summary>
    /// Fills the item slots with the items of the numbers, in order.
    /// </summary>
    void FillItems(List<GameObject> slots, List<int> ids)
    {
        for (int i = 0; i < slots.Count && i < ids.Count; i++)
        {
            Item item = Item.GetItem(ids[i], 0);
            ItemFaBaoShow show = new ItemFaBaoShow();
            show.m_itemNumber = ids[i];
            show.m_name = item.attribute_normal.name;
            show.m_atlas = item.attribute_normal.atlas;
            show.m_spriteName = item.attribute_normal.spriteName;
            show.m_quality = (int)item.attribute_normal.itemQuality;
            slots[i].GetComponent<FaBaoItemButton>().ReFresh(show);
        }
    }

    /// <summary>
    /// Back to the main page with nothing chosen: the first treasures of the list, no target, the
    /// other panels closed.
    /// </summary>
    public void Reset()
    {
        m_FaBaoCompose.SetActiveRecursively(false);
        m_UpDirection.SetActiveRecursively(false);
        FriendListBoard.SetActiveRecursively(false);
        m_SelGO.SetActiveRecursively(false);
        m_MaskObj.SetActiveRecursively(false);
        m_fabaoimg.color = Color.clear;
        m_fabaodianliangimg.color = Color.white;
        m_fabaohechengimg.color = Color.white;
        m_fabaohechengdianliangimg.color = Color.clear;
        FaBaoManager.Get().ResetData();
        UpPageData();
        SetProtectFaBao(-1);
    }

    /// <summary>
    /// Shows the treasures from m_currentPage on, one per slot; each slot keeps its list index.
    /// </summary>
    public void UpPageData()
    {
        FaBaoManager manager = FaBaoManager.Get();
        for (int i = 0; i < m_FaBaoItemList.Count; i++)
        {
            int index = manager.m_currentPage + i;
            m_FaBaoItemList[i].m_Index = index;
            m_FaBaoItemList[i].ReFresh(index < manager.m_FaBaoList.Count ? manager.m_FaBaoList[index] as ItemFaBaoShow : null);
        }
    }

    /// <summary>
    /// Puts the selection mark on the clicked slot.
    /// </summary>
    public void ShowSeclect(GameObject go)
    {
        m_SelGO.SetActiveRecursively(true);
        m_SelGO.transform.position = go.transform.position;
    }

    /// <summary>
    /// Shows the treasure at index of the list as the chosen one (-1 none), with its guardians and
    /// luck, and no upgrade target.
    /// </summary>
    public void SetProtectFaBao(int index)
    {
        FaBaoManager manager = FaBaoManager.Get();
        ItemFaBaoShow item = index >= 0 && index < manager.m_FaBaoList.Count ? manager.m_FaBaoList[index] as ItemFaBaoShow : null;
        m_ProtectFaBao.ReFresh(item);
        manager.m_currentDirFao = null;
        m_DestFaBao.ReFresh((ItemFaBaoShow)null);
        ShowHuFa(item);
        ShowLuck(item);
    }

    /// <summary>
    /// The guardian partners of the chosen treasure changed.
    /// </summary>
    public void UpDataHuFaBroad()
    {
        ShowHuFa(FaBaoManager.Get().m_currentselectFaBao);
    }

    /// <summary>
    /// Guardian slot i shows the partner of the treasure's guardian place i + 1 (the place the
    /// guardian messages carry, kept at index i); an empty place shows the slot's hint.
    /// </summary>
    void ShowHuFa(ItemFaBaoShow item)
    {
        for (int i = 0; i < m_PartnerItemList.Count; i++)
        {
            m_PartnerItemList[i].parnterIndex = i;
            int partnerId = -2;
            if (item != null && i < item.m_ProtectPartnerID.Length && item.m_ProtectPartnerID[i] > 0
                && GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic.ContainsKey(item.m_ProtectPartnerID[i]))
            {
                partnerId = item.m_ProtectPartnerID[i];
            }
            m_PartnerItemList[i].ReFresh(partnerId);
        }
    }

    /// <summary>
    /// The chosen treasure's luck changed (an upgrade was tried): the list and the chosen treasure
    /// are shown again with their new kind and luck.
    /// </summary>
    public void UpDataLuck()
    {
        UpPageData();
        ItemFaBaoShow item = FaBaoManager.Get().m_currentselectFaBao;
        m_ProtectFaBao.ReFresh(item);
        ShowLuck(item);
    }

    /// <summary>
    /// The server cleared the luck of every treasure.
    /// </summary>
    public void ClearLuckVaLue()
    {
        ShowLuck(FaBaoManager.Get().m_currentselectFaBao);
    }

    void ShowLuck(ItemFaBaoShow item)
    {
        if (item == null)
        {
            m_LuckSlider.sliderValue = 0;
            m_LuckLabel.text = string.Empty;
            return;
        }
        m_LuckSlider.sliderValue = item.m_maxLuckValue > 0 ? Mathf.Clamp01((float)item.m_LuckValue / item.m_maxLuckValue) : 0;
        m_LuckLabel.text = item.m_LuckValue + "/" + item.m_maxLuckValue;
    }

    /// <summary>
    /// Opens the direction panel with the kinds the treasure can be raised to: the item numbers in
    /// its equipbase row's upDirection column, separated by ';'.
    /// </summary>
    public void OpenDirBroad(long itemNumber)
    {
        string[] targets = TableManager.Get().GetTableFrom("equipbase").GetIniData(itemNumber.ToString(), "upDirection").Split(';');
        List<ItemFaBaoShow> list = new List<ItemFaBaoShow>();
        foreach (string target in targets)
        {
            long id;
            if (long.TryParse(target, out id) && id > 0)
            {
                ItemFaBaoShow show = new ItemFaBaoShow();
                show.m_itemNumber = id;
                list.Add(ItemFaBaoShow.Init(show));
            }
        }
        for (int i = 0; i < m_DirectionItemList.Count; i++)
        {
            m_DirectionItemList[i].ReFresh(i < list.Count ? list[i] : null);
        }
        m_UpDirection.SetActiveRecursively(true);
    }

    /// <summary>
    /// Shows the picked upgrade target.
    /// </summary>
    public void SetCurrDirFaBao()
    {
        m_DestFaBao.ReFresh(FaBaoManager.Get().m_currentDirFao);
    }

    /// <summary>
    /// The compose page starts empty: no A, B or R, no compose item or friend, the first page of
    /// treasures.
    /// </summary>
    public void ResetCompose()
    {
        ItemFaBaoShow none = null;
        FriendListBoard.SetActiveRecursively(false);
        m_SelGO.SetActiveRecursively(false);
        ComposeA.GetComponent<FaBaoItemButton>().ReFresh(none);
        ComposeB.GetComponent<FaBaoItemButton>().ReFresh(none);
        ComposeR.GetComponent<FaBaoItemButton>().ReFresh(none);
        FillItems(m_ComposeItemList, m_ComposeItemIdList);
        if (m_ComposeItemList.Count > 3)
        {
            m_ComposeItemList[3].GetComponent<FaBaoItemButton>().ReFreshFriend(0, string.Empty);
        }
        m_ComposeLuckValue.color = Color.clear;
        m_ComposePage = 0;
        UpComposeData();
    }

    void UpComposeData()
    {
        FaBaoManager manager = FaBaoManager.Get();
        int first = m_ComposePage * m_ComposeFaBaoList.Count;
        for (int i = 0; i < m_ComposeFaBaoList.Count; i++)
        {
            int index = first + i;
            m_ComposeFaBaoList[i].m_Index = index;
            m_ComposeFaBaoList[i].ReFresh(index < manager.m_FaBaoList.Count ? manager.m_FaBaoList[index] as ItemFaBaoShow : null);
        }
    }

    int PageCount(int count, int perPage)
    {
        if (perPage <= 0 || count == 0)
        {
            return 1;
        }
        return (count + perPage - 1) / perPage;
    }

    public void DownComposePage()
    {
        if (m_ComposePage + 1 < PageCount(FaBaoManager.Get().m_FaBaoList.Count, m_ComposeFaBaoList.Count))
        {
            m_ComposePage++;
            m_SelGO.SetActiveRecursively(false);
            UpComposeData();
        }
    }

    public void UpComposePage()
    {
        if (m_ComposePage > 0)
        {
            m_ComposePage--;
            m_SelGO.SetActiveRecursively(false);
            UpComposeData();
        }
    }

    /// <summary>
    /// With A and B both in, R shows what they make: the kind of A.
    /// </summary>
    public void CreateComposeRes()
    {
        FaBaoManager manager = FaBaoManager.Get();
        if (manager.m_currentRawA != null && manager.m_currentRawB != null)
        {
            manager.m_currentRawR = manager.m_currentRawA;
        }
        else
        {
            manager.m_currentRawR = null;
        }
        ComposeR.GetComponent<FaBaoItemButton>().ReFresh(manager.m_currentRawR);
        ComputeLuckValue();
    }

    /// <summary>
    /// Shows the compose luck added by the chosen compose items and the helping friend's level;
    /// nothing while none is added.
    /// </summary>
    public void ComputeLuckValue()
    {
        int luck = FaBaoManager.Get().m_UseComposeItemLuck + FaBaoManager.Get().m_UseComposeFriendLevel;
        m_ComposeLuckValue.text = luck.ToString();
        m_ComposeLuckValue.color = luck > 0 ? Color.white : Color.clear;
    }

    /// <summary>
    /// Unmarks the compose items.
    /// </summary>
    public void ClearAddValue()
    {
        for (int i = 0; i < m_ComposeItemList.Count && i < 3; i++)
        {
            FaBaoItemButton button = m_ComposeItemList[i].GetComponent<FaBaoItemButton>();
            if (button.m_seclect != null)
            {
                button.m_seclect.color = Color.clear;
            }
        }
    }

    /// <summary>
    /// The friend slot shows its hint again.
    /// </summary>
    public void ClearFriendHelp()
    {
        if (m_ComposeItemList.Count > 3)
        {
            m_ComposeItemList[3].GetComponent<FaBaoItemButton>().ReFreshFriend(0, string.Empty);
        }
        ComputeLuckValue();
    }

    /// <summary>
    /// Opens the friend picker on the first page of the player's friends.
    /// </summary>
    public void OpenFriendBoard()
    {
        m_FriendPage = 0;
        FriendListBoard.SetActiveRecursively(true);
        UpFriendData();
    }

    void UpFriendData()
    {
        List<FrdBlkInfo> friends = GameMain.m_sGameMain.m_Me.m_Data.m_friendList;
        int first = m_FriendPage * m_FriendItemList.Count;
        for (int i = 0; i < m_FriendItemList.Count; i++)
        {
            m_FriendItemList[i].Refresh(first + i < friends.Count ? friends[first + i] : null);
        }
    }

    public void DownFriendPage()
    {
        if (m_FriendPage + 1 < PageCount(GameMain.m_sGameMain.m_Me.m_Data.m_friendList.Count, m_FriendItemList.Count))
        {
            m_FriendPage++;
            UpFriendData();
        }
    }

    public void UpFriendPage()
    {
        if (m_FriendPage > 0)
        {
            m_FriendPage--;
            UpFriendData();
        }
    }
}
