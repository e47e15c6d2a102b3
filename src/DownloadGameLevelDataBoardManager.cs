/*
 * Manages a prompt that offers to download level resources. The first Show loads the board, and
 * its initBoard callback restyles the backgrounds, applies the shared font, caches two labels,
 * hooks the buttons and fills the texts. Later Shows only toggle the board and refill the texts.
 * The download button hides the prompt and calls ResourceUpdateBoardManager.Lanch2(false), and the
 * close button only hides it. showType records what triggered the prompt and is set through
 * setType.
 */
using UnityEngine;

public class DownloadGameLevelDataBoardManager : UIBase 
{
    public enum EShowType
    {
        StartGame,          //移动至关卡触发
        InGame,             //确认进入游戏触发
    }

    public DownloadGameLevelDataBoard m_Board;

    private static DownloadGameLevelDataBoardManager m_Instance;

    public EShowType showType = EShowType.StartGame;

    #region 界面元素

    private UILabel contentLabel;
    private UILabel wifiTipLabel;

    #endregion

    public static DownloadGameLevelDataBoardManager Get()
    {
        if (m_Instance == null)
        {
            m_Instance = new DownloadGameLevelDataBoardManager();
            m_Instance.Init();
        }

        return m_Instance;
    }

    public override void Init()
    {
        m_Name = "DownloadGameLevelDataBoardManager";
        m_SrcName = "DownloadGameLevelDataBoard";

        new PriorityUI(this, PriorityType.PRIOR_DOWNLOAD, WeightType.WEIGHT_ONE, true);
    }

    public override void Show(bool isShow)
    {
        PrioritySet(isShow);
        if(!m_is_SendLoad)
        {
            this.m_is_SendLoad = true;
            // initBoard is passed to the load along with isShow, so board setup runs once when the
            // asset arrives rather than on every Show.
            EUI.Get().Load(m_SrcName, initBoard, isShow);
        }
        // The prompt waits for the user: a waiting popup (the login's) gives way to it, as to the
        // create-role board.
        if (isShow && Popbox1Manager.Get().m_broad != null && Popbox1Manager.Get().m_broad.gameObject.active)
        {
            Popbox1Manager.Get().Show(false);
        }

        // m_Board stays null until the load assigns it, so on the first Show the texts are filled
        // by initBoard instead.
        if(this.m_Board != null)
        {
            m_Board.gameObject.SetActiveRecursively(isShow);

            if(isShow)
            {
                setByShowType();
            }
        }
        
    }

    public void setType(EShowType type)
    {
        this.showType = type;
    }

    /// <summary>
    /// Depends on initBoard having cached contentLabel and wifiTipLabel; before that, both are
    /// null.
    /// </summary>
    private void setByShowType()
    {
        contentLabel.text = GameUI.Get().GetDicText(10400);
        wifiTipLabel.text = GameUI.Get().GetDicText(10402);
        wifiTipLabel.SetLabelSize(22);
    }

    private void initBoard(bool isShow)
    {
        // Only the close button's background is switched to the close icon.
        UISprite closeIcon = m_Board.transform.FindChild("Common/Close/Background").GetComponent<UISprite>();
        closeIcon.spriteName = "guanbi";

        UISprite[] bgs = m_Board.transform.FindChild("Common").GetComponentsInChildren<UISprite>();

        // Every sprite under Common takes the shared background atlas. Those whose names contain
        // "bg" become the "bg" sprite, with the first colour at depth 0 and the second at any
        // other depth.
        foreach (UISprite bg in bgs)
        {
            bg.atlas = GameUI.Get().m_PubBGAtlas;
            if (bg.name.Contains("bg"))
            {
                bg.spriteName = "bg";
                if (bg.depth == 0)
                {
                    bg.color = GameUI.Get().m_BGColor1;
                }
                else
                {
                    bg.color = GameUI.Get().m_BGColor2;
                }
            }
        }

        // DontRequireReceiver lets children without a SetLabel handler ignore the font broadcast.
        this.m_Board.gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);


        this.contentLabel = m_Board.contentLabel.GetComponent<UILabel>();
        this.wifiTipLabel = m_Board.wifiTipLabel.GetComponent<UILabel>();

        // The handlers are added with +=, which happens once because initBoard runs only with the
        // first load.
        m_Board.downloadLevelButton.GetComponent<SystemSettingButtonMessage>().m_OnClickCallBack +=
            startDownload;
        m_Board.close.GetComponent<SystemSettingButtonMessage>().m_OnClickCallBack += close;

        setByShowType();
    }

    private void startGame()
    {
        Show(false);
        GameMain.m_sGameMain.Init();
        GameInitManager.Get().Load();
    }

    private void startDownload()
    {
        Show(false);

        ResourceUpdateBoardManager.Get().Lanch2(false);
    }

    private void startDownloadTotal()
    {
        Show(false);

        ResourceUpdateBoardManager.Get().Lanch2(true);
    }

    private void close()
    {
        Show(false);
    }
}
