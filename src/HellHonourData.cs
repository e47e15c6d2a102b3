/*
 * Backs one row of a two-board ranking: a player's name, pass count, pass time and index, plus the
 * board (scene type) the row belongs to. SetObj clones HellHonourManager's cell prefab once, puts
 * it under that board's layer, then positions the row and fills its labels. The row whose name
 * equals the local player's registers itself in the manager's slot for that board, shows its
 * reward button, and enables or greys the button from the manager's participation and claim flags
 * for that board. Other rows hide the button and the background, and Destroy removes the clone.
 */
using UnityEngine;

public class HellHonourData
{
    private string m_PlayerName;
    private int m_PlayerPassNum;
    private int m_PlayerPassTime;
    public int m_PlayerIndex; //当前数据的index
    public HellHonourSceneType m_SceneType;

    private GameObject m_CellObj;

    private UILabel m_PlayerNameLabel;
    private UILabel m_PlayerPassNumLabel;
    private UILabel m_PlayerPassTimeLabel;
    private UILabel m_PlayerIndexLabel;
    private UIMyButtonMessage m_GetRewardButMsg;

    //自己获取奖励的参数
    private UISprite m_CellBg;
    private UISprite m_GetRewardButtonSprite;
    private UILabel m_GetRewardButtonSpriteText;
    private GameObject m_GetRewardButtonObj;
    private BoxCollider m_GetRewardButtonBoxCollider;

    public HellHonourData()
    {
    }


    /// <summary>
    /// The scene type is set only here and SetData does not copy it, so a row keeps the board it
    /// was built for.
    /// </summary>
    public HellHonourData(string PlayerName, int PlayerPassNum, int PlayerPassTime, int PlayerIndex, HellHonourSceneType SceneType)
    {
        m_PlayerName = PlayerName;
        m_PlayerPassNum = PlayerPassNum;
        m_PlayerPassTime = PlayerPassTime;
        m_PlayerIndex = PlayerIndex;
        m_SceneType = SceneType;
    }

    /// <summary>
    /// 初始化CellObj
    /// </summary>
    private void InitCellObj()
    {
        //先实例化出一个表格Cell对象
        m_CellObj = (GameObject)GameObject.Instantiate(HellHonourManager.Get().m_Broad.m_HellHonourCellPrefab);

        // Scene type One goes under the first layer; every other value goes under the second.
        if (m_SceneType == HellHonourSceneType.One)
        {
            m_CellObj.transform.parent = HellHonourManager.Get().m_OneLayerParent;
            // The cloned cell's UIDragObject is pointed at the same layer the cell is parented to.
            m_CellObj.GetComponent<UIDragObject>().target = HellHonourManager.Get().m_OneLayerParent;
        }
        else
        {
            m_CellObj.transform.parent = HellHonourManager.Get().m_SecondLayerParent;
            m_CellObj.GetComponent<UIDragObject>().target = HellHonourManager.Get().m_SecondLayerParent;
        }

        m_CellObj.transform.localScale = Vector3.one;
        m_CellObj.name = "Cell_" + m_PlayerIndex;

        m_PlayerNameLabel = GetChildComponent<UILabel>("PlayerName",m_CellObj.transform);
        m_PlayerPassNumLabel = GetChildComponent<UILabel>("PlayerPassNum", m_CellObj.transform);
        m_PlayerPassTimeLabel = GetChildComponent<UILabel>("PlayerPassTime", m_CellObj.transform);
        m_PlayerIndexLabel = GetChildComponent<UILabel>("PlayerIndex", m_CellObj.transform);
        m_GetRewardButMsg = GetChildComponent<UIMyButtonMessage>("RewardButton", m_CellObj.transform);


        m_CellBg = this.GetChildComponent<UISprite>("PublicBg4", m_CellObj.transform);
        m_GetRewardButtonSprite = this.GetChildComponent<UISprite>("RewardButton/Background", m_CellObj.transform);
        m_GetRewardButtonSpriteText = this.GetChildComponent<UILabel>("RewardButton/Text", m_CellObj.transform);
        // The button caption is set from the dictionary once, when the cell is created.
        m_GetRewardButtonSpriteText.text = GameUI.Get().GetDicText(50116);
        m_GetRewardButtonObj = m_CellObj.transform.FindChild("RewardButton").gameObject;
        m_GetRewardButtonBoxCollider = this.GetChildComponent<BoxCollider>("RewardButton", m_CellObj.transform);
    }




    /// <summary>
    /// 荣誉排行榜数据结构
    /// </summary>
    /// <param name="temp">源数据</param>
    public void SetData(HellHonourData temp)
    {
        // Copies name, pass count, pass time and index, but not the scene type or any display
        // references.
        m_PlayerName = temp.m_PlayerName;
        m_PlayerPassNum = temp.m_PlayerPassNum;
        m_PlayerPassTime = temp.m_PlayerPassTime;
        m_PlayerIndex = temp.m_PlayerIndex;
    }

    /// <summary>
    /// 初始化并为数据设置显示对象
    /// </summary>
    public void SetObj()
    {
        if (HellHonourManager.Get().m_Broad != null)
        {
            if (m_CellObj == null)
            {
                InitCellObj();
            }

            int CellHigh = 50;

            // Rows are 50 units apart with no wrap; for example, index 3 sits 150 units below the
            // prefab's position.
            m_CellObj.transform.localPosition = HellHonourManager.Get().m_Broad.m_HellHonourCellPrefab.transform.localPosition + new Vector3(0, -CellHigh * m_PlayerIndex, 0);
            m_PlayerNameLabel.text = m_PlayerName;
            m_PlayerPassNumLabel.text = m_PlayerPassNum.ToString();
            // A pass time of 0 or less shows the placeholder. Otherwise the value is multiplied by
            // 1000 before TimeFormat, so 75 becomes 75000.
            if (m_PlayerPassTime > 0)
                m_PlayerPassTimeLabel.text = BufferBroad.Get().TimeFormat(m_PlayerPassTime * 1000);
            else
                m_PlayerPassTimeLabel.text = "--:--:--";

            // The button message carries this row's index as its parameter.
            m_GetRewardButMsg.iPara = m_PlayerIndex;
            // The rank text is built from a dictionary template with index+1, so index 0 is
            // displayed as 1.
            m_PlayerIndexLabel.text = string.Format(GameUI.Get().GetDicText(10409), m_PlayerIndex + 1);


            // Every label is recoloured on each call, yellow when the name matches the local
            // player's and white otherwise, because a reused cell can keep an earlier colour.
            UILabel[] Labels = m_CellObj.GetComponentsInChildren<UILabel>();
            foreach (UILabel label in Labels)
            {
                if (m_PlayerName == GameMain.m_sGameMain.m_Me.GetName())
                {
                    label.color = Color.yellow;
                }
                else
                {
                    label.color = Color.white;
                }
            }

            if (m_PlayerName == GameMain.m_sGameMain.m_Me.GetName())
            {
                // Stores this row in the manager's slot for its board, indexed by the scene type's
                // integer value.
                HellHonourManager.Get().m_MePlayerData[((int)m_SceneType)] = this;
                m_CellBg.enabled = true;
                m_GetRewardButtonObj.SetActiveRecursively(true);
                if (!HellHonourManager.Get().m_IsInHonour[((int)m_SceneType)])
                {
                    // When the manager marks the player as absent from this board, this text
                    // replaces the rank label set above.
                    m_PlayerIndexLabel.text = GameUI.Get().GetDicText(10249);//未参与
                }
                // The button is enabled only when the player is both on this board and allowed to
                // claim; otherwise it is greyed.
                if (HellHonourManager.Get().m_IsInHonour[((int)m_SceneType)] && HellHonourManager.Get().m_IsCanGetReward[((int)m_SceneType)])
                {
                    SetRewardButtonState(true);
                }
                else
                {
                    SetRewardButtonState(false);
                }

            }
            else
            {
                m_GetRewardButtonObj.SetActiveRecursively(false);
                m_CellBg.enabled = false;
            }
        }
    }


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
            GameObject.DestroyImmediate(m_CellObj);
            m_CellObj = null;
        }
    }

    /// <summary>
    /// 设置本玩家领取奖励的按钮状态
    /// </summary>
    /// <param name="active"></param>
    public void SetRewardButtonState(bool active)
    {
        // Does nothing until InitCellObj has run, because the sprite is still null before that.
        if (m_GetRewardButtonSprite != null)
        {
            if (active)
            {
                m_GetRewardButtonSprite.color = Color.white;
                m_GetRewardButtonSpriteText.color = Color.white;
                m_GetRewardButtonBoxCollider.enabled = true;
            }
            else
            {
                m_GetRewardButtonSprite.color = Color.gray;
                // Color.gray * 0.5f also scales alpha: (0.5,0.5,0.5,1) becomes
                // (0.25,0.25,0.25,0.5). With the collider disabled, the button takes no clicks.
                m_GetRewardButtonSpriteText.color = Color.gray * 0.5f;
                m_GetRewardButtonBoxCollider.enabled = false;
            }
        }
    }
}
