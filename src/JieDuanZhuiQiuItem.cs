/*
 * One slot of the goal board. It holds a row's serial and level, shows the row's content1 text,
 * and swaps the Sprite (tu1) child between tu1 and tu2 to mark selection. The child lookups run
 * lazily in Init on the first SetActive, since the board can fill a slot before the slot's Start
 * has run. m_Active is kept so that OnEnable and Start reapply the last state. A click asks the
 * board registered in NewComerHelperManager to select this slot.
 */
using UnityEngine;

public class JieDuanZhuiQiuItem : MonoBehaviour
{
    private bool m_Active;

    private UILabel m_Label1;

    private UISprite m_Ji;

    private int m_Level;

    private UILabel m_LabelLevel;

    /// <summary>
    /// True when the row's showlevel is above 0; it shows the ji sprite and the level label and
    /// moves Label1 down.
    /// </summary>
    private bool m_Show;

    private int m_Serial;

    private UISprite m_Tu1;

    private string m_TuSpriteName = "tu2";

    /// <summary>
    /// Set by Init; SetActive checks it so the lookups run once.
    /// </summary>
    private bool m_Inited = false;

    public int GetLevel()
    {
        return this.m_Level;
    }

    public int GetSerial()
    {
        return this.m_Serial;
    }

    private void Init()
    {
        this.m_Label1 = base.transform.Find("Label1").GetComponent<UILabel>();
        this.m_LabelLevel = base.transform.Find("LabelLevel").GetComponent<UILabel>();
        // Copies any level set earlier, because SetLevel skips the label while it is still
        // missing.
        this.m_LabelLevel.text = this.m_Level.ToString();
        this.m_Ji = base.transform.Find("Sprite (ji)").GetComponent<UISprite>();
        this.m_Tu1 = base.transform.Find("Sprite (tu1)").GetComponent<UISprite>();
        this.m_Inited = true;
    }

    /// <summary>
    /// NGUI click handler; it does nothing when no board is registered.
    /// </summary>
    private void OnClick()
    {
        JieDuanZhuiQiuBroad board = NewComerHelperManager.Get().m_JieDuanZhuiQiuBroad;
        if (board != null)
        {
            board.SetCurItem(this);
        }
    }

    private void OnEnable()
    {
        this.SetActive(this.m_Active);
    }

    public void SetActive(bool active)
    {
        if (!this.m_Inited)
        {
            this.Init();
        }
        this.m_Active = active;
        base.gameObject.SetActiveRecursively(this.m_Active);
        // When the object is hidden the layout branch is skipped, and the show settings apply on
        // the next activation.
        if (this.m_Active)
        {
            if (this.m_Show)
            {
                this.m_Ji.gameObject.SetActiveRecursively(true);
                this.m_LabelLevel.alpha = 1f;
                // Label1 sits at y -36 when the level is shown and moves up to -22 when it is
                // hidden.
                this.m_Label1.transform.localPosition = new Vector3(-53f, -36f, -2.5f);
            }
            else
            {
                this.m_Ji.gameObject.SetActiveRecursively(false);
                this.m_LabelLevel.alpha = 0f;
                this.m_Label1.transform.localPosition = new Vector3(-53f, -22f, -2.5f);
            }
        }
    }

    public void SetLabel1(string str)
    {
        this.m_Label1.text = str;
        this.m_Label1.transform.localPosition = new Vector3(this.m_Label1.transform.localPosition.x, this.m_Label1.transform.localPosition.y, -3f);
    }

    public void SetLevel(int level, int show)
    {
        this.m_Level = level;
        if (this.m_LabelLevel != null)
        {
            this.m_LabelLevel.text = level.ToString();
        }
        if (show > 0)
        {
            this.m_Show = true;
        }
        else
        {
            this.m_Show = false;
        }
    }

    public void SetSerial(int serial)
    {
        this.m_Serial = serial;
    }

    public void SetSelect(bool active)
    {
        if (active)
        {
            this.m_TuSpriteName = "tu1";
        }
        else
        {
            this.m_TuSpriteName = "tu2";
        }
        this.m_Tu1.spriteName = this.m_TuSpriteName;
    }

    private void Start()
    {
        this.m_Label1.font = GameUI.Get().m_MyFont;
        this.m_Label1.SetLabelSize(26);
        this.m_LabelLevel.font = GameUI.Get().m_YellowTipsFont;
        this.m_LabelLevel.SetLabelSize(40);
        this.m_Tu1.spriteName = this.m_TuSpriteName;
        this.SetActive(this.m_Active);
    }

    private void Update()
    {
    }
}
