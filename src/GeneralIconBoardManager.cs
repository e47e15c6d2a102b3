/*
 * Shows the partners or souls gained from a wish draw as icons that slide in from the screen
 * sides. Show loads the board with initBoard as callback, which builds ten GeneralIconItem slots
 * from the board's template item, finds a GameClient to run coroutines on and computes the slide
 * endpoints; doWork needs all of that in place. doWork picks the one-item or ten-item layout from
 * the list size. Each coroutine animates items 0.2 seconds apart, then reveals the buttons and
 * calls WishPoolManager.NotBusy, which Clear also calls.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GeneralIconBoardManager : UIBase
{
    public enum Type
    {
        TYPE_ONE,
        TYPE_TEN
    }
    public GeneralIconBoard board;
    private static GeneralIconBoardManager instance;
    /// <summary>
    /// Ten slots: index 0 wraps the board's template item, and 1 to 9 are clones of it.
    /// </summary>
    private GeneralIconItem[] items = new GeneralIconItem[10];
    #region 公共成员
    public Type m_eCurType; 
    #endregion


    private BagItemBroad itemBoard;
    MonoBehaviour mono;
    /// <summary>
    /// Eleven from/to pairs. Index 0 is for the single result, and 1 to 10 alternate left and right
    /// rows for the ten-item layout.
    /// </summary>
    Pair<Vector3, Vector3>[] animPosition;

    #region 外部接口
    private List<WishPartnerInfo> huoBanList;

    #region 单例获取
    /// <summary>
    /// Get runs Init when it first creates the instance, so m_Name and m_SrcName are set before any
    /// Show.
    /// </summary>
    public static GeneralIconBoardManager Get()
    {
        if (instance == null)
        {
            instance = new GeneralIconBoardManager();
            instance.Init();
        }
        return instance;
    }

    #endregion
    public override void Init()
    {
        m_Name = "GeneralIconBoardManager";
        m_SrcName = "GeneralIconBoard";
    }

    public override void Show(bool isShow)
    {
        if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;
            // The board is loaded only once. initBoard receives the isShow of this first call, and
            // later calls just toggle the board's active state.
            EUI.Get().Load(m_SrcName,new EUISectionFunc(initBoard),isShow);

        }
        if (board != null)
        {
            board.gameObject.SetActive(isShow);
        }
    }

    public void doWork(List<WishPartnerInfo> huoBanList)
    {
        if (board != null)
        {
            board.transform.localScale = Vector3.one;
        }
        this.huoBanList = huoBanList;
        // Exactly one entry uses the single layout. Any other count, including zero, uses the ten
        // layout, which shows at most ten entries.
        if (huoBanList.Count == 1)
        {
            showOne();
        }
        else
        {
            showTen();
        }
    }
    #endregion

    void initBoard(bool isShow)
    {
        // Coroutines are started on the GameClient found here; if none is in the scene, mono stays
        // null.
        mono = GameObject.FindObjectOfType(typeof(GameClient)) as GameClient;
        board.m_lblSure.text = GameUI.Get().GetDicText(50091);

        items[0] = new GeneralIconItem(board.item);
        items[0].setVisible(isShow);
        for (int i = 1; i < 10; ++i)
        {
            items[i] = new GeneralIconItem(board.item, Vector3.zero);
            items[i].setVisible(isShow);
        }
        board.gameObject.active = isShow;
        if (board.m_goButtons != null)
        {
            // Buttons are hidden by scaling them to zero, and the coroutines show them again by
            // setting scale one.
            board.m_goButtons.transform.localScale = Vector3.zero;
        }
        initAnimPosition();
    }
    public void deleteTween()
    {
        GameObject.DestroyObject(board.item.gameObject.GetComponent<TweenPosition>());
    }
    #region 内部实现

    private void showOne()
    {
        PrioritySet(true);
        m_eCurType = Type.TYPE_ONE;
        mono.StartCoroutine(_showOne());
    }
    private IEnumerator _showOne()
    {
        board.gameObject.SetActive(true);
        board.m_goButtons.transform.localScale = Vector3.zero;
        board.m_lblAgain.text = GameUI.Get().GetDicText(50078);

        items[0].setVisible(true);
        items[0].setIdAndType(huoBanList[0].id, huoBanList[0].type, huoBanList[0].count);
        // The buttons appear 0.2 seconds after the slide starts, matching the duration init gives
        // a tween it adds.
        items[0].playPosAnim(animPosition[0]);
        yield return new WaitForSeconds(0.2f);

        board.m_goButtons.transform.localScale = Vector3.one;
        board.m_goButtons.transform.localPosition = new Vector3(0, -210, 0);
        WishPoolManager.Get().NotBusy();

    }
    private void showTen()
    {
        PrioritySet(true);
        m_eCurType = Type.TYPE_TEN;
        mono.StartCoroutine(_showTen());
    }
    private IEnumerator _showTen()
    {
        board.gameObject.active = true;
        board.m_goButtons.transform.localScale = Vector3.zero;
        board.m_goButtons.transform.localPosition = new Vector3(0, -270, 0);
        board.m_lblAgain.text = GameUI.Get().GetDicText(50079);
        for (int i = 0; i < 10; ++i)
        {
            // DragWindow.m_IsClicked is set on every step, before the end-of-list check.
            board.gameObject.GetComponent<DragWindow>().m_IsClicked = true;
            // Fewer than ten results end the loop early. Item i slides along animPosition[i + 1],
            // so items 0 and 1 fill the top row left and right, and ten items take about 2 seconds
            // of steps plus the final 1 second wait.
            if (huoBanList.Count <= i)
            {
                break;
            }
            items[i].setVisible(true);
            items[i].setIdAndType(huoBanList[i].id, huoBanList[i].type, huoBanList[i].count);
            items[i].playPosAnim(animPosition[i + 1]);
            yield return new WaitForSeconds(0.2f);
        }
        yield return new WaitForSeconds(1f);
        board.m_goButtons.transform.localScale = Vector3.one;
        WishPoolManager.Get().NotBusy();
    }
    private void initAnimPosition()
    {
        // With a screen 1280 wide, width is -640. Pair 1 slides from (-640, 220) to (-160, 220),
        // and pair 2 mirrors it on the right. Because i / 2 is integer division, pairs 3 and 4 sit
        // at y 120 and pairs 9 and 10 at y -180.
        int width = -Screen.width / 2;
        int widthOffset = -160;
        int yInit = 220;
        int yOffset = 100;
        animPosition = new Pair<Vector3, Vector3>[11];
        animPosition[0] = new Pair<Vector3, Vector3>(new Vector3(0, 269.53f, 0), new Vector3(0, 20, 0));
        for (int i = 1; i < 11; i += 2)
        {
            animPosition[i] = new Pair<Vector3, Vector3>(new Vector3(width, yInit - i / 2 * yOffset, 0), new Vector3(widthOffset, yInit - i / 2 * yOffset, 0));
            animPosition[i + 1] = new Pair<Vector3, Vector3>(new Vector3(-width, yInit - i / 2 * yOffset, 0), new Vector3(-widthOffset, yInit - i / 2 * yOffset, 0));
        }
    }
    #endregion
    public override void Clear()
    {
        // The board is scaled to zero rather than deactivated, and doWork sets its scale back to
        // one before showing.
        if (huoBanList != null)
        {
            huoBanList.Clear();
        }
        WishPoolManager.Get().NotBusy();
        if (board != null)
        {
            board.transform.localScale = Vector3.zero;
        }
        for (int i = 0; i < items.Length; i++)
        {
            items[i].setVisible(false);
        }
        if (board.m_goButtons != null)
        {
            board.m_goButtons.transform.localScale = Vector3.one;
        }
    }
}
#region internal class
class GeneralIconItem
{
    Transform ts;
    BagItemBroad bagItemBoard;
    UISprite bkSprite;
    UISprite typeSprite;
    UISprite levelSprite;
    UISprite m_sprPingJie;

    UISprite m_sprSoulBg;
    UILabel m_lblSoulCnt;
    UISprite m_sprHun;

    TweenPosition tp;
    /// <summary>
    /// Wraps an existing transform; initBoard uses this for the board's template item.
    /// </summary>
    public GeneralIconItem(Transform root)
    {
        ts = root;
        init();
    }
    public GeneralIconItem(Transform root, Vector3 offset)
    {
        // Clones the template under the same parent, with unit scale and the template's position
        // plus offset.
        GameObject go = GameObject.Instantiate(root.gameObject) as GameObject;
        go.SetActiveRecursively(true);
        go.transform.parent = root.parent;
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = root.localPosition + offset;
        ts = go.transform;
        init();
    }
    public void setIdAndType(int id, int type, int SoulCnt)
    {
        bagItemBoard.Refresh(Item.GetItem(id, 0));
        GeneralItem.SetStar(-1, id, -1, bagItemBoard.transform);
        Table general_main = TableManager.Get().GetTableFrom("general_main");

        // Type 1 hides the soul-count parts, and type 0 shows them with SoulCnt as text. Other
        // values leave these sprites as they were.
        switch (type)
        {
            case 1:
                typeSprite.spriteName = "huoban";
                m_sprSoulBg.alpha = 0;
                m_lblSoulCnt.text = string.Empty;
                m_sprHun.alpha = 0;
                break;
            case 0:
                typeSprite.spriteName = "hunpo";
                m_sprSoulBg.alpha = 1;
                m_sprHun.alpha = 1;

                m_lblSoulCnt.text = SoulCnt + string.Empty;
                break;
        }
        try
        {
            // The rank comes from the general_main table, keyed by the id's text. Ranks 1 to 4
            // pick the background, level sprite and tint; any other rank, or a read or parse that
            // throws, leaves them unchanged.
            int rank = int.Parse(general_main.GetIniData(id.ToString(), "rank"));
            switch (rank)
            {
                case 1:
                    bkSprite.spriteName = "bai";
                    levelSprite.spriteName = "dingji";
                    m_sprPingJie.color = Color.clear;
                    break;
                case 2:
                    bkSprite.spriteName = "lv";
                    levelSprite.spriteName = "bingji";
                    m_sprPingJie.color = Color.clear;
                    break;
                case 3:
                    bkSprite.spriteName = "lan";
                    levelSprite.spriteName = "yiji";
                    m_sprPingJie.color = Color.blue;
                    break;
                case 4:
                    bkSprite.spriteName = "zi";
                    levelSprite.spriteName = "jiaji";
                    m_sprPingJie.color = Color.magenta;
                    break;
            }
        }
        catch (System.Exception)
        {
        }
    }
    public void playPosAnim(Pair<Vector3, Vector3> animPosition)
    {
        // Resets the tween before setting its endpoints and enabling it, so each call plays from
        // the start.
        tp.Reset();
        tp.from = animPosition.first;
        tp.to = animPosition.second;
        tp.enabled = true;
    }
    public void playAlphaAnim()
    {

    }
    public void setVisible(bool visible)
    {
        ts.gameObject.SetActiveRecursively(visible);
    }
    void init()
    {
        bagItemBoard = ts.GetComponentInChildren<BagItemBroad>();
        bkSprite = ts.FindChild("bk").GetComponent<UISprite>();
        typeSprite = ts.FindChild("type").GetComponent<UISprite>();
        levelSprite = ts.FindChild("level").GetComponent<UISprite>();
        m_sprPingJie = ts.FindChild("Sprite(pinjie)").GetComponent<UISprite>();

        m_sprSoulBg = ts.FindChild("Sprite (hunpoCnt)").GetComponent<UISprite>();
        m_sprSoulBg.atlas = GameUI.Get().m_HeadsAtlas;
        m_sprSoulBg.spriteName = "quan";
        m_sprSoulBg.depth = 3;
        m_sprSoulBg.MakePixelPerfect();
        m_lblSoulCnt = ts.FindChild("Label(hunpoCnt)").GetComponent<UILabel>();
        m_sprHun = ts.FindChild("Sprite (hun)").GetComponent<UISprite>();
        m_sprHun.atlas = GameUI.Get().m_HeadsAtlas;
        m_sprHun.spriteName = "hun";
        m_sprHun.depth = 4;
        m_sprHun.MakePixelPerfect();

        tp = ts.GetComponent<TweenPosition>();
        // A tween is added only when the transform lacks one. In that case it eases out over 0.2
        // seconds and starts disabled, and the item is first moved 300 units up.
        if (tp == null)
        {
            tp = ts.gameObject.AddComponent<TweenPosition>();
            tp.method = UITweener.Method.EaseOut;
            tp.duration = 0.2f;
            tp.enabled = false;
            tp.Reset();
            ts.transform.localPosition += new Vector3(0, 300, 0);

        }
    }
}
#endregion
