using System.Collections;
using UnityEngine;

/// <summary>
/// The bag: its board (BagBroad) and what the other boards ask of the bag's items, the player's
/// item list m_ItemList[1].
/// </summary>
public class BagManager : UIBase
{
    static BagManager m_Manager = null;
    public BagBroad mbd;

    // The open-box animation: its prefab once loaded, and the one playing.
    FileLoader m_AnimFile;
    GameObject m_OpenBoxAnimPrefab;
    GameObject m_OpenBoxAnim;

    public BagManager()
    {
    }

    public static BagManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new BagManager();
            m_Manager.Init();
        }
        return m_Manager;
    }

    public override void Init()
    {
        m_Name = "BagManager";
        m_SrcName = "BagBroad";
        new PriorityUI(this, PriorityType.PRIOR_BAG, WeightType.WEIGHT_ONE, true);
    }

    /// <summary>
    /// The board is loaded once; each show redraws it.
    /// </summary>
    public override void Show(bool isShow)
    {
        PrioritySet(isShow);
        if (isShow && !m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }
        if (mbd != null)
        {
            mbd.gameObject.SetActiveRecursively(isShow);
            if (isShow)
            {
                mbd.Refresh();
                mbd.ChangeMoney();
            }
            else
            {
                ToolTipManager.Get().Show(false);
            }
        }
    }

    /// <summary>
    /// Opens the bag, or closes it when it is open.
    /// </summary>
    public override void Show()
    {
        if (mbd == null)
        {
            Show(true);
        }
        else
        {
            Show(!mbd.gameObject.active);
        }
    }

    ArrayList GetBagItems()
    {
        return GameMain.m_sGameMain.m_Me.m_ItemList[(int)eBroadType.WHERE_CARRY - 1];
    }

    /// <summary>
    /// How many of this item the bag holds, all its stacks together.
    /// </summary>
    public int GetTypeItemCountInBag(int itemid)
    {
        int count = 0;
        foreach (Item item in GetBagItems())
        {
            if (item.attribute_normal.itemNumber == itemid)
            {
                count += item.attribute_normal.count;
            }
        }
        return count;
    }

    public bool IsHaveItem(long itemid)
    {
        foreach (Item item in GetBagItems())
        {
            if (item.attribute_normal.itemNumber == itemid)
            {
                return true;
            }
        }
        return false;
    }

    public bool IsBagFull()
    {
        return BagBroad.SurplusItemBroad() == 0;
    }

    /// <summary>
    /// Uses one of this item, from the first stack of it in the bag.
    /// </summary>
    public void UseItemById(int itemid)
    {
        foreach (Item item in GetBagItems())
        {
            if (item.attribute_normal.itemNumber == itemid)
            {
                new SendNM_USE_ITEM
                {
                    m_PlayerGuid = GameMain.m_sGameMain.m_Me.GetGUID(),
                    m_ItemGuid = item.attribute_normal.guid,
                    m_ItemNum = 1
                }.Send();
                return;
            }
        }
    }

    /// <summary>
    /// Plays the box-opening animation over the bag; its prefab (ui/openboxanim) is loaded the
    /// first time. Each opening replaces the animation of the last one.
    /// </summary>
    public void LoadOpenBoxAnim()
    {
        if (m_OpenBoxAnimPrefab != null)
        {
            PlayOpenBoxAnim();
            return;
        }
        if (m_AnimFile != null)
        {
            return;
        }
        m_AnimFile = FileLoader.GetLoader();
        m_AnimFile.Set(Util.GetUIDirectoryName() + "openboxanim", FileType.FILE_BUNDLE, TickLoadAnim);
        m_AnimFile.Load(ResManager.Get().LoadDirect(m_AnimFile, eResPosType.CLIENT));
    }

    bool TickLoadAnim()
    {
        if (!m_AnimFile.IsLoadOK())
        {
            return false;
        }
        AssetBundle bundle = m_AnimFile.GetFile().GetBundle();
        m_OpenBoxAnimPrefab = bundle == null ? null : bundle.mainAsset as GameObject;
        m_AnimFile.ClearImmediately(false);
        m_AnimFile = null;
        if (m_OpenBoxAnimPrefab != null)
        {
            PlayOpenBoxAnim();
        }
        return true;
    }

    void PlayOpenBoxAnim()
    {
        if (m_OpenBoxAnim != null)
        {
            Object.Destroy(m_OpenBoxAnim);
        }
        Transform parent = mbd != null ? mbd.transform : GameUI.Get().GetAnchor().transform;
        m_OpenBoxAnim = Object.Instantiate(m_OpenBoxAnimPrefab) as GameObject;
        m_OpenBoxAnim.transform.parent = parent;
        m_OpenBoxAnim.transform.localPosition = new Vector3(0, 0, -10);
        m_OpenBoxAnim.transform.localScale = Vector3.one;
    }
}
