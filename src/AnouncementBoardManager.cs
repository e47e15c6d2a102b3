/*
 * Shows a notice board holding the static content text at most once until Clear runs. It is never
 * shown while the player's level is 1 or lower. The first Show queues a load with initBoard as its
 * callback; initBoard styles the label and background sprites, wires the OK button to close and
 * fills the text. close hides the board and then opens the rest tip when RestTipManager has a
 * source set.
 */
using System;
using UnityEngine;
public class AnouncementBoardManager : UIBase
{
    static private AnouncementBoardManager m_Instance = null;
    public AnouncementBoard m_Board = null;
    public static string content = null;
    private UILabel contentLabel;
    public bool everShow = false;
    static public AnouncementBoardManager Get()
    {
        if (m_Instance == null)
        {
            m_Instance = new AnouncementBoardManager();
            m_Instance.Init();
        }
        return m_Instance;
    }

    public override void Init()
    {
        m_Name = "AnouncementBoardManager";
        m_SrcName = "AnouncementBoard";
    }

    override public void Show(bool isShow)
    {
        // Any call at level 1 or lower marks the board as shown and returns, so it stays
        // suppressed even after levelling until Clear. A second show request after a real show
        // also returns here; hide requests still get through.
        if (GameMain.m_sGameMain.m_Me.GetLevel() <= 1 || (everShow && isShow))
        {
            everShow = true;
            return;
        }
        m_isOpen = isShow;
        if (m_is_SendLoad == false)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName, initBoard, isShow);
        }
        // setContent relies on contentLabel, which is set only in initBoard, so this branch
        // assumes the load callback has already run.
        if (m_Board != null)
        {
            m_Board.gameObject.SetActiveRecursively(isShow);

            if (isShow == true)
            {
                m_Board.transform.localPosition = Vector3.zero;
                setContent(content);
            }
        }
        if (isShow)
        {
            everShow = isShow;
        }
    }

    /// <summary>
    /// Adding a widget collider after the text changes lets the label's bounds match the new text
    /// for input.
    /// </summary>
    public void setContent(string text)
    {
        contentLabel.text = text;
        NGUITools.AddWidgetCollider(m_Board.m_Text.gameObject);
    }

    void initBoard(bool value)
    {
        contentLabel = m_Board.m_Text.GetComponent<UILabel>();
        contentLabel.font = GameUI.Get().m_MyFont;
        contentLabel.SetLabelSize(24.0f);
        // Every sprite under Position/Common gets the shared background atlas; those named with
        // "bg" are coloured by depth, BGColor1 at depth 0 and BGColor2 otherwise.
        UISprite[] commons = (m_Board.transform.FindChild("Position/Common")).GetComponentsInChildren<UISprite>();
        foreach (UISprite sprite in commons)
        {
            sprite.atlas = GameUI.Get().m_PubBGAtlas;
            if (sprite.name.Contains("bg"))
            {
                if (sprite.depth == 0)
                {
                    sprite.color = GameUI.Get().m_BGColor1;
                }
                else
                {
                    sprite.color = GameUI.Get().m_BGColor2;
                }
            }
        }
        m_Board.m_OK.GetComponent<SystemSettingButtonMessage>().m_OnClickCallBack += new CallBack(close);
        setContent(content);
    }

    void close()
    {
        Show(false);
        // The value -1 in m_sourceNum means no rest tip is pending, so closing alone does not open
        // one.
        if (RestTipManager.Get().m_sourceNum != -1)
        {
            RestTipManager.Get().Show(true);
        }
    }

    public override void Clear()
    {
        // Clearing everShow is the only way to let the board appear again after it has been shown
        // or suppressed.
        everShow = false;
    }
}
