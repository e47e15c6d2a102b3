/*
 * Sets up the newcomer helper panel. On wake it re-skins named background and divider sprites from
 * the shared background atlas, gives every child label the game font at size 24, and caches the
 * exchange input and its caption. On start it collects the selection tabs, registers itself with
 * NewComerHelperManager, adds that manager to GameUI's list, and shows the tab whose index the
 * manager holds. Show switches tabs and opens or closes the system settings board. DealDuiHuan
 * sends the typed text as an ExchangeMsg.
 */
using UnityEngine;

public class NewComerHelperBroad : MonoBehaviour
{
    private NewComerHelperSelectionBroad[] m_SelectionBroads;
    private UIInput m_Input;
    private UILabel m_DuiHuanLabel;

    void Awake()
    {
        // Paths are relative to this transform. Any path that Find does not resolve, or whose
        // object has no UISprite, is skipped without error.
        string[] names = new string[] {
            "Sprite (bg1)",
            "Sprite (bg2)",
            "Sprite (bg3)",
            "jieduanzhuiqiu/zhuiqiu1/Sprite (bg)",
            "jieduanzhuiqiu/zhuiqiu2/Sprite (bg)",
            "jieduanzhuiqiu/zhuiqiu3/Sprite (bg)",
            "jieduanzhuiqiu/zhuiqiu4/Sprite (bg)",
            "jieduanzhuiqiu/zhuiqiu5/Sprite (bg)",
            "jieduanzhuiqiu/zhuiqiu6/Sprite (bg)",
            "jieduanzhuiqiu/zhuiqiu7/Sprite (bg)",
        };

        foreach (string s in names)
        {
            Transform trans = this.transform.Find(s);
            if (trans != null)
            {
                UISprite sp = trans.GetComponent<UISprite>();
                if (sp != null)
                {
                    sp.atlas = GameUI.Get().m_PubBGAtlas;
                    sp.spriteName = "bg";
                }

            }
        }

        // Divider sprites take the "fengexian" sprite from the same atlas as the backgrounds,
        // using the same silent skip for missing paths.
        string[] fgxs = new string[] {
            "Sprite (duihuanyoujiang1)/Sprite (fengexian)",
            "Sprite (caozuozhinan1)/Sprite (fengexian)",
            "Sprite (fenxiangyouli1)/Sprite (fengexian)",
            "Sprite (jiduanzhuiqiu1)/Sprite (fengexian)",
            "Sprite (xitongshezhi1)/Sprite (fengexian)",
            "duijiangyouli/Sprite (fengexian)",
            "fenxiangyouli/Sprite (fengexian)"
        };
        foreach (string s in fgxs)
        {
            Transform trans = this.transform.Find(s);
            if (trans != null)
            {
                UISprite sp = trans.GetComponent<UISprite>();
                if (sp != null)
                {
                    sp.atlas = GameUI.Get().m_PubBGAtlas;
                    sp.spriteName = "fengexian";
                }

            }
        } 
        {
            Transform trans = this.transform.Find("Sprite (dashuimotiao)");
            if (trans != null)
            {
                UISprite sp = trans.GetComponent<UISprite>();
                if (sp != null)
                {
                    sp.atlas = GameUI.Get().m_PubBGAtlas;
                    sp.spriteName = "tag1";
                }
            }
        }




        //fonts   
        UILabel[] labels = this.gameObject.GetComponentsInChildren<UILabel>();
        // The overload without includeInactive returns only labels on children that are active
        // during Awake, so labels on inactive children keep their own font and size.
        foreach (UILabel label in labels)
        {
            label.font = GameUI.Get().m_MyFont;
            label.SetLabelSize(24);
        }

        // These children have no null checks. If Find returns null, GetComponent throws and the
        // rest of Awake does not run.
        m_Input = this.transform.Find("duijiangyouli/SlicedSprite (shurukuang)").GetComponent<UIInput>();
        m_DuiHuanLabel = this.transform.Find("duijiangyouli/Label").GetComponent<UILabel>();
        m_DuiHuanLabel.text = GameUI.Get().GetDicText(10574);

        UISprite tag = this.transform.FindChild("duihuanyoujiang_button/Sprite (duihuanyoujiang1)").GetComponent<UISprite>();
        tag.transform.localScale = new Vector3(164, 35, 1);
    }
    // Use this for initialization
    void Start()
    {
        // Tabs are collected in Start, not Awake. On first activation OnEnable runs before Start,
        // so that first Show finds m_SelectionBroads null and only updates the settings board.
        m_SelectionBroads = this.gameObject.GetComponentsInChildren<NewComerHelperSelectionBroad>();

        NewComerHelperManager.Get().m_NewComerHelperBroad = this;

        GameUI.Get().m_GameList.Add(NewComerHelperManager.Get());

        // Tabs write their index back through SetIndex when shown, so reopening the panel restores
        // the last selected tab.
        Show(NewComerHelperManager.Get().GetIndex());

        Transform obj = this.transform.FindChild("duijiangyouli/Sprite (queding-anniu)");
        // A zero scale hides the confirm button's image caption. The label created next, with text
        // id 50091 at (165, -220) under duijiangyouli, takes its place.
        obj.localScale = Vector3.zero;

        MainManager.Get().CretaLabel("queren", 165, -220, this.transform.FindChild("duijiangyouli").gameObject, 50091, 24);
    }

    void OnEnable()
    {
        Show(NewComerHelperManager.Get().GetIndex());
    }

    public void OnShow()
    {
        Show(NewComerHelperManager.Get().GetIndex());
    }
    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Shows the tab whose m_Index equals index and hides the rest; an index that matches no tab
    /// hides them all. Index 5 opens the system settings board. Any other index closes it, but only
    /// when its m_is_SendLoad flag is set.
    /// </summary>
    public void Show(int index)
    {
        if (m_SelectionBroads != null)
        {
            foreach (NewComerHelperSelectionBroad broad in m_SelectionBroads)
            {
                if (broad.m_Index == index)
                {
                    broad.Show(true);
                }
                else
                {
                    broad.Show(false);
                }
            }
        }
        if (index == 5)
        {
            SystemSettingBoardManager.Get().Show(true);
        }
        else 
        {
            if (SystemSettingBoardManager.Get().m_is_SendLoad)
            {
                SystemSettingBoardManager.Get().Show(false);
            }
        }
    }

    public void DealDuiHuan()
    {
        // Empty or null input shows flow-word message 10238 and sends nothing.
        if (string.IsNullOrEmpty(m_Input.text))
        {
            ScreenFlowWordMgr.Get().Add(10238);
            return;
        }
        ExchangeMsg msg = new ExchangeMsg();
        msg.m_SendContent = m_Input.text;
        msg.Send();
    }
}
