/*
 * Lazily created singleton that drives a two-layer hell honour board. Show requests the board
 * prefab once through EUI, resets both layer parents, and passes the current layer's cell list to
 * SetDataShow. SetDataShow makes one layer parent visible by scale and reconciles that cell list
 * against incoming data. ChangeSpriteName swaps the two tab sprites to match m_CurSceneType. Clear
 * destroys the cells, removes child objects under both parents and raises the same update flags
 * that ResetData raises.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using StepData;

public class HellHonourManager : UIBase
{
    /// <summary>
    /// Holds the single instance; only Get assigns it.
    /// </summary>
    static private HellHonourManager  m_Manager = null ;

    public HellHonourBroad            m_Broad;

    public ArrayList                  m_OneLayerCellDatas;                        // 第一层地狱荣誉的数据

    public ArrayList                  m_SecondLayerCellDatas;                     // 第二层地狱荣誉的数据

    /// <summary>
    /// Two entries, allocated in Init.
    /// </summary>
    public bool[]                     m_IsInHonour;

    /// <summary>
    /// Two entries, allocated in Init; SetAwardState writes both with the same value.
    /// </summary>
    public bool[]                     m_IsCanGetReward;

    public int[]                      m_HonourLevel;                              // 玩家荣誉的层数

    public HellHonourData[]           m_MePlayerData;                             // 玩家数据

    public HellHonourSceneType        m_CurSceneType;                             // 当前显示的层数

    public Transform                  m_OneLayerParent;                           // 往右面滑的对象

    public Transform                  m_SecondLayerParent;                        // 往左面滑的对象

    public UISprite                   m_OneLayerSprite;

    public UISprite                   m_SecondLayerSprite;

    /// <summary>
    /// Both update flags are set back to true by ResetData and by Clear.
    /// </summary>
    public bool                       m_IsUpdateOneLayerData  = true;

    public bool                       m_IsUpdateSecondLayerData = true;

    public HellHonourManager()
    {

    }

    static public HellHonourManager Get()
    {
        // On the first call the instance is built and Init runs, so the lists and arrays exist
        // before any other member touches them.
        if (m_Manager == null)
        {
            m_Manager = new HellHonourManager();
            m_Manager.Init();
        }
        return m_Manager;
    }

    public override void Init()
    {
        m_Name      = "HellHonourManager";
        m_SrcName   = "HellHonourBroad";
        m_OneLayerCellDatas = new ArrayList();
        m_SecondLayerCellDatas = new ArrayList();
        m_IsInHonour = new bool[2];
        m_IsCanGetReward = new bool[2];
        m_MePlayerData = new HellHonourData[2];
        m_HonourLevel = new int[2];
    }

    public override void Show(bool isShow)
    {
        m_isOpen = isShow;

        // m_is_SendLoad makes the prefab load a one-time request. The default layer is set only on
        // this first show, so later shows keep whichever layer was last selected.
        if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);

            m_CurSceneType = HellHonourSceneType.HellOneLayer;
        }

        // Until the loaded board assigns m_Broad, only the open flag and the load request take
        // effect.
        if (m_Broad != null)
        {
            m_Broad.gameObject.SetActiveRecursively(isShow);
            ResetParentPosition();

            if (isShow)
            {
                if (m_CurSceneType == HellHonourSceneType.HellOneLayer)
                {
                    // Both arguments are the same list, so SetDataShow only sets the layer scales,
                    // copies each cell onto itself and calls SetObj on every existing cell. No
                    // cell is added or removed.
                    SetDataShow(m_OneLayerCellDatas, m_OneLayerCellDatas);
                }
                else
                {
                    SetDataShow(m_SecondLayerCellDatas, m_SecondLayerCellDatas);
                }
                ChangeSpriteName();
            }
        }
    }


    /// <summary>
    /// 对界面中的父物体进行重置
    /// </summary>
    public void ResetParentPosition()
    {
        // The first layer sits at z -0.1 and the second at zero. Each SpringPosition is disabled
        // so an unfinished spring tween cannot pull a parent away from the reset position.
        m_OneLayerParent.localPosition = new Vector3(0, 0, -0.1f);
        if (m_OneLayerParent.GetComponent<SpringPosition>())
        {
            m_OneLayerParent.GetComponent<SpringPosition>().enabled = false;
        }
        m_SecondLayerParent.localPosition = Vector3.zero;
        if (m_SecondLayerParent.GetComponent<SpringPosition>())
        {
            m_SecondLayerParent.GetComponent<SpringPosition>().enabled = false;
        }
    }

    
    /// <summary>
    /// tempList is matched by reference against the two layer lists to pick which parent to scale;
    /// a layer is shown only when it matches m_CurSceneType. If newHonourDatas is empty, every cell
    /// is destroyed and the list is emptied. Otherwise surplus cells are destroyed, overlapping
    /// indices copy data with SetData, and missing ones are appended. For example, with 5 old cells
    /// and 3 new ones, cells 3 and 4 are destroyed and cells 0 to 2 are updated. With 2 old and 4
    /// new, cells 0 and 1 are updated and new entries 2 and 3 are appended.
    /// </summary>
    public void SetDataShow(ArrayList newHonourDatas, ArrayList tempList)
    {
        if (tempList == m_OneLayerCellDatas)
        {
            if (m_OneLayerParent != null && m_CurSceneType == HellHonourSceneType.HellOneLayer)
            {
                m_OneLayerParent.localScale = Vector3.one;
                m_SecondLayerParent.localScale = Vector3.zero;
            }    
        }
        else if (tempList == m_SecondLayerCellDatas)
        {
            if (m_OneLayerParent != null && m_CurSceneType == HellHonourSceneType.HellSecondLayer)
            {
                m_OneLayerParent.localScale = Vector3.zero;
                m_SecondLayerParent.localScale = Vector3.one;
            }
        }    
              

        if (newHonourDatas.Count == 0)
        {
            foreach (HellHonourData temp in tempList)
            {
                temp.Destroy();
            }
            tempList.Clear();
        }
        else
        {
            if (tempList.Count > newHonourDatas.Count)
            {
                HellHonourData tempData;
                // The loop has no increment. Remove shrinks Count, so index i keeps pointing at
                // the next surplus cell until the list is down to newHonourDatas.Count entries.
                for (int i = newHonourDatas.Count; i < tempList.Count; )
                {
                    tempData = tempList[i] as HellHonourData;           
                    tempList.Remove(tempData);
                    tempData.Destroy();
                    tempData = null;
                }
            }
            for (int i = 0; i < newHonourDatas.Count; i++)
            {
                if (i < tempList.Count)
                {
                    (tempList[i] as HellHonourData).SetData(newHonourDatas[i] as HellHonourData);
                }
                else
                {
                    // The new entry object itself is appended by reference, so from then on both
                    // lists hold the same object.
                    tempList.Add(newHonourDatas[i]);
                }
                (tempList[i] as HellHonourData).SetObj();
            }
        }
    }

    public void SetAwardState(bool canGet)
    {
        for (int i = 0; i < m_IsCanGetReward.Length; i++)
        {
            m_IsCanGetReward[i] = canGet;
        }
    }

    /// <summary>
    /// 清除面板
    /// </summary>
    private void ClearCell()
    {
        // Each cell's Destroy runs before its list is emptied, first for layer one and then for
        // layer two.
        foreach (HellHonourData temp in m_OneLayerCellDatas)
        {
            temp.Destroy();
        }
        m_OneLayerCellDatas.Clear();

        foreach (HellHonourData temp in m_SecondLayerCellDatas)
        {
            temp.Destroy();
        }
        m_SecondLayerCellDatas.Clear();
    }

    /// <summary>
    /// The active layer's sprite name has every '1' turned into '2', and the other sprite has every
    /// '2' turned into '1'; for example, "tab1" becomes "tab2". MakePixelPerfect then resizes both
    /// sprites to their new images.
    /// </summary>
    public void ChangeSpriteName()
    {
        if (m_CurSceneType == HellHonourSceneType.HellOneLayer)
        {
            m_OneLayerSprite.spriteName = m_OneLayerSprite.spriteName.Replace('1', '2');
            m_SecondLayerSprite.spriteName = m_SecondLayerSprite.spriteName.Replace('2', '1');
        }
        else
        {
            m_OneLayerSprite.spriteName = m_OneLayerSprite.spriteName.Replace('2', '1');
            m_SecondLayerSprite.spriteName = m_SecondLayerSprite.spriteName.Replace('1', '2');
        }
        m_OneLayerSprite.MakePixelPerfect();
        m_SecondLayerSprite.MakePixelPerfect();
    }

    public void ResetData()
    {
        m_IsUpdateOneLayerData = true;
        m_IsUpdateSecondLayerData = true;
    }

    public override void Clear()
    {
        base.Clear();
        // ClearCell has already destroyed and emptied both cell lists, so the Count checks that
        // follow find them empty.
        ClearCell();

        if (m_OneLayerCellDatas.Count != 0)
        {
            m_OneLayerCellDatas.Clear();
        }
        if (m_OneLayerParent != null && m_OneLayerParent.childCount != 0)
        {
            // The loop starts at index 1, so the first child of each parent is kept.
            // GameObject.Destroy takes effect at the end of the frame, so childCount does not
            // shrink while this loop runs.
            for (int i = 1; i < m_OneLayerParent.childCount; i++)
            {
                GameObject.Destroy(m_OneLayerParent.GetChild(i).gameObject);
            }
        }

        if (m_SecondLayerCellDatas.Count != 0)
        {
            m_SecondLayerCellDatas.Clear();
        }
        if (m_SecondLayerParent != null && m_SecondLayerParent.childCount != 0)
        {
            for (int i = 1; i < m_SecondLayerParent.childCount; i++)
            {
                GameObject.Destroy(m_SecondLayerParent.GetChild(i).gameObject);
            }
        }

        m_IsUpdateOneLayerData = true;
        m_IsUpdateSecondLayerData = true;
    }
    
}
