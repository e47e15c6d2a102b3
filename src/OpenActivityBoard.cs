/*
 * Shows a list of activities and the selected activity's details. Start registers the board with
 * OpenActivityManager, skins the shared backgrounds and tags, sets the font and asks the manager
 * to show the board. UpdateView then makes one tag per activity id in the manager's data, picks
 * the first activity when needed, and calls ShowDetail. ShowDetail fills the text, dates, title
 * and, for the three ranking activity types, the top-three rows; ShowPrizeItems then fills one
 * stage row per reward parameter. m_curActivity is the selection shared by ShowDetail and
 * ShowPrizeItems, and a null value clears the panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class OpenActivityBoard : MonoBehaviour
{
    /// <summary>
    /// Activity currently shown; ShowDetail replaces it, and UpdateView falls back to the first
    /// activity when it is null.
    /// </summary>
    public ActivityYYNew m_curActivity;

    #region UI
    public List<UISprite> m_PubBgList = new List<UISprite>();
    public List<UISprite> m_PubTagList = new List<UISprite>();
    public GameObject m_MoveObj;

    public UISprite m_titleSprite;

    public UILabel m_contextLabel;
    public UILabel m_huodongLabel;

    public UILabel m_getprizeLabel;
    public List<OpenActivityTagScript> m_tagList = new List<OpenActivityTagScript>();

    /// <summary>
    /// Stage rows indexed by the same positions as the activity's m_strParam and m_stageAward
    /// entries.
    /// </summary>
    public List<OpenActivityStage> m_StageList = new List<OpenActivityStage>();
    #endregion

    /// <summary>
    /// Parent of the Rank0 to Rank2 rows, found by name in Start and shown only for ranking
    /// activities whose reward can be claimed.
    /// </summary>
    Transform ThreePersonData;
    void Start()
    {
        OpenActivityManager.Get().m_Board = this;
        GameUI.Get().m_GameList.Add(OpenActivityManager.Get());

        foreach (UISprite item in m_PubBgList)
        {
            item.atlas = GameUI.Get().m_PubBGAtlas;
            item.spriteName = "bg";

            // Any background whose name holds 1, 2 or 3 gets the second background color; all
            // others get the first.
            if(item.name.Contains("1")||item.name.Contains("2")||item.name.Contains("3"))
            {
                item.color = GameUI.Get().m_BGColor2;
            }
            else
            {
                item.color = GameUI.Get().m_BGColor1;
            }
        }

        foreach (UISprite item in m_PubTagList)
        {
            item.atlas = GameUI.Get().m_PubBGAtlas;
            item.spriteName = "tag1";
            item.MakePixelPerfect();
        }

        SetFont();

        ThreePersonData = transform.FindChild("ThreePersonData");

        OpenActivityManager.Get().Show(true);
    }

    private void SetFont()
    {
        // Every component under this object with a SetLabel method gets the shared font;
        // DontRequireReceiver allows objects without one.
        gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
    }
    public void UpdateView(bool first)
    {
        UpdateTags();

        // The selection resets on the first view or when nothing is selected; with no activities
        // the current selection is left as it is.
        if (first || m_curActivity == null)
        {
            if (OpenActivityManager.Get().m_Data.m_activityIdList.Count > 0)
            {
                // Checks the first tag, selects the first id's activity and moves the scrolling
                // content back to the origin.
                m_tagList[0].m_checkbox.isChecked = true;
                m_curActivity = OpenActivityManager.Get().m_Data.m_activityDic[OpenActivityManager.Get().m_Data.m_activityIdList[0]];
                m_MoveObj.transform.localPosition = Vector3.zero;
            }
        }

        ShowDetail(m_curActivity);
    }

    void UpdateTags()
    {
        Dictionary<int, ActivityYYNew> dic = OpenActivityManager.Get().m_Data.m_activityDic;
        List<int> list = OpenActivityManager.Get().m_Data.m_activityIdList;
        // Clones the first tag under the same parent until there is one tag per activity id; the
        // list never shrinks, and m_tagList must start with at least one tag because index 0 is
        // read.
        while (list.Count > m_tagList.Count)
        {
            GameObject tag = GameObject.Instantiate(m_tagList[0].gameObject) as GameObject;
            tag.transform.parent = m_tagList[0].transform.parent;
            tag.transform.localScale = Vector3.one;
            m_tagList.Add(tag.GetComponent<OpenActivityTagScript>());
        }

        SortTags();

        // Tags past the id count lose their activity; the loop after this assigns the activity for
        // every index below the count, overwriting any just cleared.
        if(list.Count == 0)
        {
            for (int i = 0; i < m_tagList.Count; i++)
            {
                m_tagList[i].TagActivity = null;
            }
        }
        else if (m_tagList.Count > list.Count)
        {
            for (int i = list.Count-1; i < m_tagList.Count; i++)
            {
                m_tagList[i].TagActivity = null;
            }
        }

        for (int i = 0; i < list.Count; i++)
        {
            // Every id in the list must exist in m_activityDic, since the dictionary indexer
            // throws on a missing key.
            m_tagList[i].TagActivity = dic[list[i]];
        }
    }

    void SortTags()
    {
        for (int i = 0; i < m_tagList.Count; i++)
        {
            // Stacks tags in a column from (-329, 175), moving down 65 per tag, so the tag at
            // index 2 sits at (-329, 45).
            m_tagList[i].transform.localPosition = new Vector3(-329, 175, 0) + new Vector3(0, -65, 0) * i;
        }
    }

    public void ShowDetail(ActivityYYNew m_data)
    {
        m_curActivity = m_data;
        if (m_curActivity != null)
        {
            m_contextLabel.text = m_curActivity.m_strContent;

            // Hidden first so that only claimable ranking activities show the ranking rows.
            ThreePersonData.gameObject.SetActive(false);

            // For the three ranking types the rows replace the content text once the reward can be
            // claimed; otherwise the text from GetDicText(12632) is appended to the content.
            if (m_curActivity.m_activityType == ActivityTypeNew.MARKETACTIVITYTYPE_OPENSERVER_LEVELUPKING ||
                m_curActivity.m_activityType == ActivityTypeNew.MARKETACTIVITYTYPE_OPENSERVER_POWERKING ||
                m_curActivity.m_activityType == ActivityTypeNew.JINGJIDAREN)
            {
                m_contextLabel.gameObject.SetActive(true);
                if (m_curActivity.m_canGetReward)
                {
                    m_contextLabel.gameObject.SetActive(false);
                    ThreePersonData.gameObject.SetActive(true);
                    // Fills rows Rank0 to Rank2 from the list matching the activity type; a row
                    // shows only when its index is below that list's count, so a list of two shows
                    // two rows. Each row's rank text puts the 1-based i + 1 into the
                    // GetDicText(10409) format.
                    for (int i = 0; i < 3; i++)
                    {
                        Transform tf = ThreePersonData.FindChild("Rank" + i);
                        UILabel rankLabel = tf.FindChild("Label(rank)").GetComponent<UILabel>();
                        // All three labels in a row get the same color, RGB 252, 201, 36 scaled to
                        // Unity's 0 to 1 range.
                        Color color = new Color(252.0f / 255.0f, 201.0f / 255.0f, 36.0f / 255.0f);
                        rankLabel.color = color;
                        rankLabel.text = string.Format(GameUI.Get().GetDicText(10409), i + 1);
                        UILabel nameLabel = tf.FindChild("Label(name)").GetComponent<UILabel>();
                        nameLabel.color = color;
                        UILabel content = tf.FindChild("Label").GetComponent<UILabel>();
                        content.color = color;
                        if (m_curActivity.m_activityType == ActivityTypeNew.MARKETACTIVITYTYPE_OPENSERVER_LEVELUPKING)
                        {
                            int countnum = OpenActivityManager.Get().m_Data.m_activity_shengji_InfoList.Count;
                            if (countnum == 0)
                            {
                                tf.gameObject.SetActive(false);
                            }
                            else if (countnum > 0)
                            {
                                if (i < countnum)
                                {
                                    tf.gameObject.SetActive(true);
                                    nameLabel.text = OpenActivityManager.Get().m_Data.m_activity_shengji_InfoList[i].name;
                                    content.text = OpenActivityManager.Get().m_Data.m_activity_shengji_InfoList[i].level.ToString();
                                }
                                else
                                {
                                    tf.gameObject.SetActive(false);
                                }
                            }
                        }
                        else if (m_curActivity.m_activityType == ActivityTypeNew.MARKETACTIVITYTYPE_OPENSERVER_POWERKING)
                        {

                            int countnum = OpenActivityManager.Get().m_Data.m_activity_zhanli_InfoList.Count;
                            if (countnum == 0)
                            {
                                tf.gameObject.SetActive(false);
                            }
                            else if (countnum > 0)
                            {
                                if (i < countnum)
                                {
                                    tf.gameObject.SetActive(true);
                                    nameLabel.text = OpenActivityManager.Get().m_Data.m_activity_zhanli_InfoList[i].name;
                                    content.text = OpenActivityManager.Get().m_Data.m_activity_zhanli_InfoList[i].powerValue.ToString();
                                }
                                else
                                {
                                    tf.gameObject.SetActive(false);
                                }
                            }
                        }
                        else if (m_curActivity.m_activityType == ActivityTypeNew.JINGJIDAREN)
                        {

                            int countnum = OpenActivityManager.Get().m_Data.m_activity_jingji_InfoList.Count;
                            if (countnum == 0)
                            {
                                tf.gameObject.SetActive(false);
                            }
                            else if (countnum > 0)
                            {
                                if (i < countnum)
                                {
                                    tf.gameObject.SetActive(true);
                                    nameLabel.text = OpenActivityManager.Get().m_Data.m_activity_jingji_InfoList[i].name;
                                    // Arena rows show the profession name from RoleBroad and the
                                    // level, joined by two spaces.
                                    string profession = RoleBroad.GetProfessionName(OpenActivityManager.Get().m_Data.m_activity_jingji_InfoList[i].profession);
                                    string k = OpenActivityManager.Get().m_Data.m_activity_jingji_InfoList[i].level.ToString();
                                    content.text = profession + "  " + k;
                                }
                                else
                                {
                                    tf.gameObject.SetActive(false);
                                }
                            }
                        }


                    }
                }
                else
                {
                    m_contextLabel.text += GameUI.Get().GetDicText(12632);
                }

            }

            // When the begin date equals m_strRemark1 both labels show the full begin to end
            // range; otherwise the activity period runs from the begin date to m_strRemark1 and
            // the prize period from m_strRemark2 to the end date.
            if (m_curActivity.m_strBeginDate == m_curActivity.m_strRemark1)
            {
                m_huodongLabel.text = m_curActivity.m_strBeginDate + " -- " + m_curActivity.m_strEndDate;
                m_getprizeLabel.text = m_huodongLabel.text;
            }
            else
            {
                m_huodongLabel.text = m_curActivity.m_strBeginDate + " -- " + m_curActivity.m_strRemark1;

                m_getprizeLabel.text = m_curActivity.m_strRemark2 + " -- " + m_curActivity.m_strEndDate;
            }
            m_titleSprite.gameObject.SetActive(true);
            m_MoveObj.SetActive(true);
            ShowPrizeItems();

            // Only the three ranking types set a title sprite; any other type keeps the sprite
            // left by the previous activity.
            switch (m_curActivity.m_activityType)
            {
                case ActivityTypeNew.MARKETACTIVITYTYPE_OPENSERVER_LEVELUPKING:
                    m_titleSprite.spriteName = "shenmochongjiwang2";
                    break;
                case ActivityTypeNew.MARKETACTIVITYTYPE_OPENSERVER_POWERKING:
                    m_titleSprite.spriteName = "shenmozhanliwang2";
                    break;
                case ActivityTypeNew.JINGJIDAREN:
                    m_titleSprite.spriteName = "jingjidaren2";
                    break;
            }
            m_titleSprite.MakePixelPerfect();

        }
        else
        {
            // With no activity the labels are emptied and the title and scrolling content hidden.
            m_contextLabel.text = string.Empty;
            m_huodongLabel.text = string.Empty;
            m_getprizeLabel.text = string.Empty;
            m_titleSprite.gameObject.SetActive(false);
            m_MoveObj.SetActive(false);
        }

    }

    void ShowPrizeItems()
    {
        if (m_curActivity != null)
        {
            // Index i selects both stage row i and award stage i, so m_StageList and m_stageAward
            // need at least m_strParam.Length entries.
            for (int i = 0; i < m_curActivity.m_strParam.Length; i++)
            {
                if (m_curActivity.m_strParam[i] != string.Empty)
                {
                    // A parameter with a dash such as "4-10" splits into "4" and "10" for the
                    // GetDicText(10687) format; any other value goes whole into the
                    // GetDicText(10688) format.
                    if (m_curActivity.m_strParam[i].Contains("-"))
                    {
                        string[] srtArr = m_curActivity.m_strParam[i].Split(new char[] { '-' });
                        m_StageList[i].m_mingciLabel.text = string.Format(GameUI.Get().GetDicText(10687), srtArr[0], srtArr[1]);
                    }
                    else
                    {
                        m_StageList[i].m_mingciLabel.text = string.Format(GameUI.Get().GetDicText(10688), m_curActivity.m_strParam[i]);
                    }

                    int j = 0;
                    // Fills prize slots in award order; j is kept after the loop so the slots from
                    // j onward are cleared.
                    for (j = 0; j < m_curActivity.m_stageAward[i].m_awardList.Count; j++)
                    {
                        m_StageList[i].m_prizeList[j].m_Item = Item.GetItem(m_curActivity.m_stageAward[i].m_awardList[j].awardid);
                        m_StageList[i].m_prizeList[j].m_Item.attribute_normal.count = m_curActivity.m_stageAward[i].m_awardList[j].awardcount;

                        m_StageList[i].m_prizeList[j].Refresh(m_StageList[i].m_prizeList[j].m_Item);
                    }

                    for (int k = j; k < m_StageList[i].m_prizeList.Count; k++)
                    {
                        m_StageList[i].m_prizeList[k].clear();
                    }

                    // Alpha is reset first so a button faded by an earlier OVER stage becomes
                    // visible again before the new state is applied.
                    m_StageList[i].m_getPrizeBtn.alpha = 1;
                    switch (m_curActivity.m_stageAward[i].m_awardState)
                    {
                        // UNFINISHED hides the button by scaling its parent to zero, FINISHED and
                        // GOTAWARD restore the scale with different sprites, and OVER only fades
                        // the button, leaving the parent's scale as it was.
                        case MarketActivityStageStateNew.UNFINISHED:
                            m_StageList[i].m_getPrizeBtn.transform.parent.localScale = Vector3.zero;
                            break;
                        case MarketActivityStageStateNew.FINISHED:
                            m_StageList[i].m_getPrizeBtn.spriteName = "kelingqu";
                            m_StageList[i].m_getPrizeBtn.transform.parent.localScale = Vector3.one;
                            break;
                        case MarketActivityStageStateNew.GOTAWARD:
                            m_StageList[i].m_getPrizeBtn.spriteName = "lingqu";
                            m_StageList[i].m_getPrizeBtn.transform.parent.localScale = Vector3.one;
                            break;
                        case MarketActivityStageStateNew.OVER:
                            m_StageList[i].m_getPrizeBtn.alpha = 0;
                            break;
                    }
                    m_StageList[i].m_getPrizeBtn.MakePixelPerfect();
                }
                else
                {
                    // An empty parameter blanks the row: no label, a faded button and every prize
                    // slot cleared.
                    m_StageList[i].m_mingciLabel.text = string.Empty;
                    m_StageList[i].m_getPrizeBtn.alpha = 0;
                    for (int j = 0; j < m_StageList[i].m_prizeList.Count; j++)
                    {
                        m_StageList[i].m_prizeList[j].clear();
                    }
                }
            }
        }
    }
}
