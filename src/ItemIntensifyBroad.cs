/*
 * Drives a two-panel item intensify board. changeMenu shows one panel from intensifyMenuList, and
 * Refresh and clear pass through to that panel's component. A row of head sprites picks whose
 * equipment is listed: slot 0 is the player, whose items are taken from m_ItemList[0] by index
 * band, and each later slot is a general from m_GeneralArrangeList, whose items come from that
 * general's own equip list. Both lists fill the EQUMessageList rows and keep the single selected
 * item in m_ItemList[10] pointing at the freshly read object. Start loads general_main before
 * RefreshCharList reads icons from it, and it registers the board with ItemIntensifyManager.
 */
using System.Collections;
using UnityEngine;
using StepData;

public class ItemIntensifyBroad : MonoBehaviour
{
    /// <summary>
    /// Panels by menu index: Refresh and clear look up a zhuangbeiqianghuaBroad on index 0 and a
    /// zhuangbeiqingxiBroad on index 1.
    /// </summary>
    public GameObject[] intensifyMenuList;
    public GameObject[] messageList;
    public GameObject[] m_signList;
    public itensifyMSGItem[] EQUMessageList;
    public bool change;
    public BagItemBroad[] equItemZu;
    /// <summary>
    /// Stays -1 until changeMenu runs; Refresh and clear act only when it is 0 or 1.
    /// </summary>
    public int currentIndex = -1;
    /// <summary>
    /// 0 is the player; a value n above 0 is the general at m_GeneralArrangeList[n - 1], shown by
    /// head m_touxiang[n].
    /// </summary>
    private int m_iCurCharIndex;
    /// <summary>
    /// Rows per character, and also the width of each character's index band in m_ItemList[0].
    /// </summary>
    public int m_iMaxequcount = 5;
    private Table general_main;
    private UIAtlas generalatlas;
    public UIAtlas m_defaultAtlas;
    public UISprite[] m_touxiang;
    /// <summary>
    /// Items of the current character, in the same order as the EQUMessageList rows.
    /// </summary>
    public ArrayList tempequlist = new ArrayList();

    /// <summary>
    /// Shows panel i and hides the rest, switching only panels whose state differs. currentIndex is
    /// set first because Refresh reads it. The selection in m_ItemList[10] is dropped so that no
    /// item chosen on the old panel stays chosen, and then the tab signs and the new panel are
    /// redrawn.
    /// </summary>
    private void changeMenu(int i = 0)
    {
        this.currentIndex = i;
        for (int j = 0; j < this.intensifyMenuList.Length; j++)
        {
            if (j == i)
            {
                if (!this.intensifyMenuList[j].active)
                {
                    this.intensifyMenuList[j].SetActiveRecursively(true);
                }
            }
            else if (this.intensifyMenuList[j].active)
            {
                this.intensifyMenuList[j].SetActiveRecursively(false);
            }
        }
        GameMain.m_sGameMain.m_Me.m_ItemList[10].Clear();
        this.setCruntSign(i);
        this.Refresh();
    }

    public void changeToOne()
    {
        this.changeMenu(1);
    }

    public void changeToZero()
    {
        this.changeMenu(0);
    }

    public void clear()
    {
        if (this.currentIndex == 1)
        {
            zhuangbeiqingxiBroad component = this.intensifyMenuList[1].GetComponent<zhuangbeiqingxiBroad>();
            component.clear();
        }
    }

    /// <summary>
    /// Maps a clicked head object to its slot in m_touxiang and selects that character; an object
    /// that matches no head does nothing.
    /// </summary>
    private void ChangeCurChar(GameObject go)
    {
        for (int i = 0; i < this.m_touxiang.Length; i++)
        {
            if (this.m_touxiang[i].gameObject == go)
            {
                this.SetCurChar(i);
                break;
            }
        }
    }

    /// <summary>
    /// Toggles the board. Opening resets to panel 0 and reloads the rows and the head row; closing
    /// clears the m_bInensifyNeedRefresh flag.
    /// </summary>
    public void exit()
    {
        base.gameObject.SetActiveRecursively(!base.gameObject.active);
        if (base.gameObject.active)
        {
            this.changeMenu(0);
            this.showFenYeYi();
            this.Refresh();
            this.RefreshCharList();
        }
        else
        {
            GameMain.m_sGameMain.m_Me.m_Data.m_bInensifyNeedRefresh = false;
        }
    }

    public void Refresh()
    {
        if (this.currentIndex == 0)
        {
            zhuangbeiqianghuaBroad component = this.intensifyMenuList[0].GetComponent<zhuangbeiqianghuaBroad>();
            component.refresh();
        }
        else if (this.currentIndex == 1)
        {
            zhuangbeiqingxiBroad broad2 = this.intensifyMenuList[1].GetComponent<zhuangbeiqingxiBroad>();
            broad2.Refresh();
        }
    }

    /// <summary>
    /// Lists the current general's equipment. It needs m_iCurCharIndex to be 1 or more, since it
    /// reads m_GeneralArrangeList[m_iCurCharIndex - 1] and looks that id up in m_GeneralDic.
    /// </summary>
    public void RefreshPetEQUList()
    {
        System.Collections.Generic.List<int> list3 = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralArrangeList;
        int generalId = list3[this.m_iCurCharIndex - 1];
        Item item = null;
        // A selection counts as existing only when m_ItemList[10] holds exactly one item.
        if (GameMain.m_sGameMain.m_Me.m_ItemList[10].Count == 1)
        {
            item = GameMain.m_sGameMain.m_Me.m_ItemList[10][0] as Item;
        }
        this.tempequlist.Clear();
        this.tempequlist = new ArrayList();
        foreach (Item item2 in GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[generalId].m_EquipList)
        {
            this.tempequlist.Add(item2);
        }
        int index = 0;
        foreach (Item item3 in this.tempequlist)
        {
            this.EQUMessageList[index].Refresh(item3);
            // When a selection exists, the item on the row numbered by the static
            // itensifyMSGItem.m_ItemIndex replaces it. For example, with m_ItemIndex 2 the third
            // equip entry becomes m_ItemList[10][0].
            if ((item != null) && (index == itensifyMSGItem.m_ItemIndex))
            {
                item = item3;
                GameMain.m_sGameMain.m_Me.m_ItemList[10][0] = item3;
            }
            index++;
        }
        // Rows after the last item are cleared up to m_iMaxequcount; with 3 items, rows 3 and 4
        // are cleared.
        while (index < this.m_iMaxequcount)
        {
            this.EQUMessageList[index].clear();
            index++;
        }
    }

    public void RefreshRoleEquip()
    {
        this.showFenYeYi();
        this.Refresh();
    }

    /// <summary>
    /// Fills the head row. Slot 0 shows the player's head image from MusterManager, and slot i
    /// shows the icon named in general_main's icon column for the general at m_GeneralArrangeList[i
    /// - 1].
    /// </summary>
    private void RefreshCharList()
    {
        System.Collections.Generic.List<int> list = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralArrangeList;
        System.Collections.Generic.Dictionary<int, DataGeneral> dictionary = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic;
        this.m_touxiang[0].atlas = MusterManager.Get().mbd.m_HeadImg.atlas;
        this.m_touxiang[0].spriteName = MusterManager.Get().mbd.m_HeadImg.spriteName;
        this.m_touxiang[0].transform.localScale = new Vector3(64f, 64f, 1f);
        if (list.Count > 0)
        {
            for (int i = 1; i < (list.Count + 1); i++)
            {
                // An id of 0 marks an empty arrange slot; its collider is turned off so that head
                // can't be clicked.
                if (list[i - 1] != 0)
                {
                    DataGeneral general = dictionary[list[i - 1]];
                    int generalId = general.m_iGeneralId;
                    string iniData = this.general_main.GetIniData(generalId.ToString(), "icon");
                    this.m_touxiang[i].atlas = GameUI.Get().m_HeadsAtlas;
                    this.m_touxiang[i].spriteName = iniData;
                    this.m_touxiang[i].collider.enabled = true;
                }
                else
                {
                    this.m_touxiang[i].collider.enabled = false;
                }
                this.m_touxiang[i].transform.localScale = new Vector3(64f, 64f, 1f);
            }
        }
        else
        {
            // With no arranged generals, heads 1 to 3 are made unclickable, so m_touxiang must
            // hold at least four heads.
            for (int j = 1; j < 4; j++)
            {
                this.m_touxiang[j].collider.enabled = false;
            }
        }
    }

    /// <summary>
    /// Clears every row in EQUMessageList, not only the first m_iMaxequcount, and then fills them
    /// from the current general.
    /// </summary>
    private void SendPetEQUMSG()
    {
        for (int i = 0; i < this.EQUMessageList.Length; i++)
        {
            this.EQUMessageList[i].clear();
        }
        this.RefreshPetEQUList();
    }

    /// <summary>
    /// Selects a character. It highlights the head and drops the selected item, since that item
    /// belonged to the previous character. It then redraws the active panel and loads the rows,
    /// from the player's bag for 0 or from the general's equip list otherwise.
    /// </summary>
    private void SetCurChar(int index)
    {
        this.m_iCurCharIndex = index;
        this.SetCurSelectedObjHead(index);
        GameMain.m_sGameMain.m_Me.m_ItemList[10].Clear();
        if (index == 0)
        {
            this.Refresh();
            this.showFenYeYi();
        }
        else
        {
            this.Refresh();
            this.SendPetEQUMSG();
        }
    }

    /// <summary>
    /// Keeps one child sprite under every head. The chosen head's child shows headselect at 1.3
    /// scale and depth 1, and every other head's child gets a null atlas so it draws nothing. A
    /// child is added the first time a head has none.
    /// </summary>
    private void SetCurSelectedObjHead(int index)
    {
        for (int i = 0; i < this.m_touxiang.Length; i++)
        {
            if (index == i)
            {
                if (this.m_touxiang[i].transform.GetChildCount() == 0)
                {
                    UISlicedSprite child = NGUITools.AddWidget<UISlicedSprite>(this.m_touxiang[i].gameObject);
                    child.transform.localPosition = new Vector3(0f, 0f, 0f);
                    child.transform.localScale = new Vector3(1.3f, 1.3f, 1f);
                    child.depth = 1;
                    child.atlas = this.m_defaultAtlas;
                    child.spriteName = "headselect";
                }
                else
                {
                    UISprite component = this.m_touxiang[i].transform.GetChild(0).GetComponent<UISprite>();
                    component.transform.localPosition = new Vector3(0f, 0f, 0f);
                    component.transform.localScale = new Vector3(1.3f, 1.3f, 1f);
                    component.depth = 1;
                    component.atlas = this.m_defaultAtlas;
                    component.spriteName = "headselect";
                }
            }
            else if (this.m_touxiang[i].transform.GetChildCount() == 0)
            {
                NGUITools.AddWidget<UISprite>(this.m_touxiang[i].gameObject).atlas = null;
            }
            else
            {
                this.m_touxiang[i].transform.GetChild(0).GetComponent<UISprite>().atlas = null;
            }
        }
    }

    /// <summary>
    /// Marks tab i through the last character of its sprite name: the selected tab ends in 2 and
    /// the others end in 1, so tab1 becomes tab2 when selected. The name must not be empty, because
    /// its last character is cut off every time.
    /// </summary>
    private void setCruntSign(int i)
    {
        for (int j = 0; j < this.m_signList.Length; j++)
        {
            UIImageButton component = this.m_signList[j].GetComponent<UIImageButton>();
            string len = component.normalSprite;
            len = len.Substring(0, len.Length - 1);
            if (j == i)
            {
                component.target.spriteName = len + "2";
                component.normalSprite = len + "2";
            }
            else
            {
                component.target.spriteName = len + "1";
                component.normalSprite = len + "1";
            }
            component.target.MakePixelPerfect();
        }
    }

    private void showFenYeYi()
    {
        this.tempequlist.Clear();
        Item item = null;
        if (GameMain.m_sGameMain.m_Me.m_ItemList[10].Count == 1)
        {
            item = GameMain.m_sGameMain.m_Me.m_ItemList[10][0] as Item;
        }
        foreach (Item item2 in GameMain.m_sGameMain.m_Me.m_ItemList[0])
        {
            // The band runs from m_iCurCharIndex * m_iMaxequcount up to one less than the next
            // multiple. With 5 rows, index 0 passes items 0 to 4 and index 1 passes items 5 to 9.
            if ((item2.index > ((this.m_iCurCharIndex * this.m_iMaxequcount) - 1)) && (item2.index < ((this.m_iCurCharIndex + 1) * this.m_iMaxequcount)))
            {
                this.tempequlist.Add(item2);
            }
        }
        int index = 0;
        foreach (Item item3 in this.tempequlist)
        {
            this.EQUMessageList[index].Refresh(item3);
            // As in RefreshPetEQUList, the selection moves to the refreshed item on row
            // itensifyMSGItem.m_ItemIndex.
            if ((item != null) && (index == itensifyMSGItem.m_ItemIndex))
            {
                item = item3;
                GameMain.m_sGameMain.m_Me.m_ItemList[10][0] = item3;
            }
            index++;
        }
        while (index < this.m_iMaxequcount)
        {
            this.EQUMessageList[index].clear();
            index++;
        }
    }

    /// <summary>
    /// Registers the board with BagItemMsg and ItemIntensifyManager, then opens panel 0. The
    /// broadcasts set the font and size 22 on every child that handles SetLabel or SetLabelSize.
    /// </summary>
    private void Start()
    {
        BagItemMsg.intensifyForMSG = base.gameObject;
        ItemIntensifyManager.Get().mbd = this;
        GameUI.Get().m_GameList.Add(ItemIntensifyManager.Get());
        this.changeMenu(0);
        // Loaded before RefreshCharList, which reads icons from it.
        this.general_main = TableManager.Get().GetTableFrom("general_main");
        this.RefreshCharList();
        this.SetCurChar(0);
        base.gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
        base.gameObject.BroadcastMessage("SetLabelSize", 22, SendMessageOptions.DontRequireReceiver);
    }
}
