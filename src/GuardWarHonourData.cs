/*
 * Backs one row of a ranking board: it keeps a player's index, name, score and guid, and when
 * needed clones a row from GuardWarManager's cell prefab and fills in its labels. SetObj lays rows
 * out in pages of five under the prefab's parent and colours the local player's row yellow.
 * SetMyselfObj places a separate row for the local player under the prefab's great-grandparent.
 * Both do nothing while GuardWarManager's board is null, and Destroy removes the cloned row.
 */
using UnityEngine;

public class GuardWarHonourData
{
    public int m_PlayerIndex; //当前数据的index
    private string m_PlayerName;
    private long m_PlayerIntegral;  //积分
    public long m_PlayerGuid;

    private UILabel m_HonourIndexLabel;
    private UILabel m_PlayerNameLabel;
    private UILabel m_PlayerIntegralLabel;
    public GameObject m_CellObj;

    /// <summary>
    /// 荣誉排行榜数据结构
    /// </summary>
    /// <param name="PlayerIndex">当前数据的index</param>
    /// <param name="PlayerName">玩家名字</param>
    /// <param name="PlayerIntegral">玩家积分</param>
    /// <param name="PlayerGuid"></param>
    public void SetData(int PlayerIndex, long PlayerGuid, string PlayerName, long PlayerIntegral)
    {
        m_PlayerIndex = PlayerIndex;
        m_PlayerGuid = PlayerGuid;
        m_PlayerName = PlayerName;
        m_PlayerIntegral = PlayerIntegral;
    }

    /// <summary>
    /// 荣誉排行榜数据结构
    /// </summary>
    /// <param name="tempData">源数据</param>
    public void SetData(GuardWarHonourData tempData)
    {
        // Copies only the four data fields; the cell and label references stay with this instance.
        m_PlayerIndex = tempData.m_PlayerIndex;
        m_PlayerGuid = tempData.m_PlayerGuid;
        m_PlayerName = tempData.m_PlayerName;
        m_PlayerIntegral = tempData.m_PlayerIntegral;
    }

    /// <summary>
    /// 初始化并为数据设置显示对象
    /// </summary>
    public void SetObj()
    {
        if (GuardWarManager.Get().m_Broad != null)
        {
            // The cell is built once and reused; later calls only move it and rewrite its labels.
            if (m_CellObj == null)
            {
                InitCellObj(false);
            }
            int CellHigh = 48;
            // Rows are 48 units apart and the index is taken modulo 5, so the layout wraps every
            // five entries. For example, index 7 sits 2*48 = 96 units below the prefab's position.
            m_CellObj.transform.localPosition = GuardWarManager.Get().m_HonourCellPrfab.transform.localPosition + new Vector3(0, -(m_PlayerIndex % 5) * CellHigh, 0);
            m_PlayerNameLabel.text = m_PlayerName;
            // Shows the index plus one, so index 0 is displayed as 1.
            m_HonourIndexLabel.text = (m_PlayerIndex + 1).ToString();
            m_PlayerIntegralLabel.text = m_PlayerIntegral.ToString();

            // Every label in the row is recoloured on each call. The white branch is needed
            // because a reused cell may still be yellow from an earlier call.
            if (m_PlayerGuid == GameMain.m_sGameMain.m_Me.GetGUID())
            {
                UILabel[] Labels = m_CellObj.GetComponentsInChildren<UILabel>();
                foreach (UILabel label in Labels)
                {
                    label.color = Color.yellow;
                }
            }
            else
            {
                UILabel[] Labels = m_CellObj.GetComponentsInChildren<UILabel>();
                foreach (UILabel label in Labels)
                {
                    label.color = Color.white;
                }
            }
        }
    }

    /// <summary>
    /// 初始化并为数据设置显示对象--处理绑定在mainUI上的自己的信息对象
    /// </summary>
    public void SetMyselfObj()
    {
        if (GuardWarManager.Get().m_Broad != null)
        {
            if (m_CellObj == null)
            {
                InitCellObj(true);
            }
            // A fixed position for the local player's own row, which InitCellObj parents higher in
            // the hierarchy than the list rows.
            m_CellObj.transform.localPosition = new Vector3(38.3f, -196, 0);
            //处理自己的拖动组件
            if (m_CellObj.GetComponent<UIDragObject>() != null)
            {
                // Removes the UIDragObject that the clone copies from the prefab.
                GameObject.Destroy(m_CellObj.GetComponent<UIDragObject>());
            }
            // The name comes from the local player, not from m_PlayerName.
            m_PlayerNameLabel.text = GameMain.m_sGameMain.m_Me.GetName();
            // Index 0 shows a dictionary text. Any other index is shown as is, without the +1 that
            // SetObj adds; for example, index 3 shows "3".
            if (m_PlayerIndex == 0)
            {
                m_HonourIndexLabel.text = GameUI.Get().GetDicText(10249);
            }
            else
            {
                m_HonourIndexLabel.text = m_PlayerIndex.ToString();
            }
            m_PlayerIntegralLabel.text = m_PlayerIntegral.ToString();


            UILabel[] Labels = m_CellObj.GetComponentsInChildren<UILabel>();
            foreach (UILabel label in Labels)
            {
                label.color = Color.yellow;
            }
        }
    }

    /// <summary>
    /// 初始化CellObj
    /// </summary>
    private void InitCellObj(bool isMyselfData = false)
    {
        // Clones the prefab, then keeps references to its three named child labels.
        // GetChildComponent gives null for any child that is missing.
        m_CellObj = (GameObject)GameObject.Instantiate(GuardWarManager.Get().m_HonourCellPrfab);
        if (isMyselfData)
        {
            // The own-row cell goes under the prefab's great-grandparent rather than its parent.
            m_CellObj.transform.parent = GuardWarManager.Get().m_HonourCellPrfab.transform.parent.parent.parent;
        }
        else
        {
            m_CellObj.transform.parent = GuardWarManager.Get().m_HonourCellPrfab.transform.parent;
        }

        m_CellObj.transform.localScale = Vector3.one;
        // The name uses the index at creation time and is not renamed if SetData changes the index
        // later.
        m_CellObj.name = "Cell_" + m_PlayerIndex;

        m_PlayerNameLabel = GetChildComponent<UILabel>("PlayerName",m_CellObj.transform);
        m_HonourIndexLabel = GetChildComponent<UILabel>("PlayerIndex", m_CellObj.transform);
        m_PlayerIntegralLabel = GetChildComponent<UILabel>("PlayerIntegral", m_CellObj.transform);
    }


    /// <summary>
    /// Finds the child at the given path and returns its component of type T, or null when no child
    /// exists there.
    /// </summary>
    public T GetChildComponent<T>(string PathStr, Transform parent) where T : Component
    {
        if (parent.FindChild(PathStr) == null)
        {
            return null;
        }
        else
        {
            return parent.FindChild(PathStr).GetComponent<T>();
        }
    }

    /// <summary>
    /// 销毁该对象
    /// </summary>
    public void Destroy()
    {
        if (m_CellObj != null)
        {
            // DestroyImmediate removes the row at once, and nulling m_CellObj lets a later SetObj
            // build a new one.
            GameObject.DestroyImmediate(m_CellObj);
            m_CellObj = null;
        }
    }
}
