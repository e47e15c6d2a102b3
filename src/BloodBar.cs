/*
 * Wraps one cloned overhead bar. The constructor instantiates a template and looks up its named
 * children, and any missing child stays null. Setters push health, rage, cooldown, level, VIP and
 * speech-bubble values into those widgets, guarding most of the optional ones. Visibility combines
 * the name-only and blood-only modes with the target flag inside the active and target setters.
 * The mode flags take effect only on the next active or target assignment.
 */
using UnityEngine;

/* Instance class */
public class BloodBar
{
	
// UI elements
	private Transform m_BloodBar;
	
	private UIFilledSprite	 m_UIBloodBar;
    private UISprite         m_UIBloodBarBackground;
    private UIFilledSprite   m_UIRageBar;
    private UIFilledSprite m_UICDBar;
    private UISprite m_UICDBarBackground;
    private UIFilledSprite m_UIRageBarOver;
    private Color            m_UINameColor = Color.white;
	private UILabel          m_UIName;
    private UILabel          m_UILevel;
    private UISprite         m_UILevelBackground;
    private UILabel m_UIVipLevel;
    private UISlicedSprite m_UITalk;
    private UILabel m_UITalkLabel;

	private bool			m_DisplayNameOnly = false;
    private bool m_DisplayBloodOnly = false;
	private bool			m_active = false;
    private bool m_target = false;
    private TaskEffectType m_TaskType = TaskEffectType.INVALID;
    private ObjEffect_Task m_TaskEffect = null;
    private BloodBarBoardManager.BloodBarType m_Type;
    public ETimer           m_Timer = null;

	public float			m_Offset = 0;
    public UIPanel m_Panel = null;
	
	public BloodBar(Transform ts)
	{
		// Each bar owns its own clone of the template; Destroy removes that clone.
		m_BloodBar			= GameObject.Instantiate(ts) as Transform;
		m_UIBloodBar		= this.getUIElement<UIFilledSprite>("BloodBar");
        m_UIBloodBarBackground = this.getUIElement<UISprite>("BloodBarBackground");
        m_UIRageBar         = this.getUIElement<UIFilledSprite>("RageBar");
        m_UICDBar         = this.getUIElement<UIFilledSprite>("CDBar");
        m_UICDBarBackground = this.getUIElement<UISprite>("CDBarBackground");
        m_UIRageBarOver = this.getUIElement<UIFilledSprite>("RageBarOver");
		m_UIName		    = this.getUIElement<UILabel>("Name");
        m_UILevel           = this.getUIElement<UILabel>("Level");
        m_UILevelBackground = this.getUIElement<UISprite>("LevelBackground");
        m_UIVipLevel = this.getUIElement<UILabel>("VipLevel");
        m_UIName.text       = string.Empty;

        m_UITalk = this.getUIElement<UISlicedSprite>("Talk");
        m_UITalkLabel = this.getUIElement<UILabel>("TalkLabel");
        if (m_UITalk != null)
        {
            // The talk bubble starts at zero scale, which hides it until SetTalk gives it a size.
            m_UITalk.color = new Color(1f, 1f, 1f, 0.5f);
            m_UITalk.transform.localScale = Vector3.zero;
        }
        if (m_UITalkLabel != null)
        {
            m_UITalkLabel.font = GameUI.Get().m_MyFont;
            m_UITalkLabel.SetLabelSize(22f);
            m_UITalkLabel.multiLine = false;
            m_UITalkLabel.transform.localScale = new Vector3(22f, 22f, 1f);
        }

        m_Panel = m_BloodBar.GetComponent<UIPanel>();
		
		// Starts hidden; with both mode flags still false, this deactivates the whole clone.
		this.active    = false;
	}

    public void SetBlood(float v)
    {
		if (m_UIBloodBar != null)
		{
			m_UIBloodBar.fillAmount = v;
		}
    }

	/// <summary>
	/// The input is split across two bars: the rage bar takes 2v and the overflow bar 2v - 1. So v
	/// = 0.25 gives 0.5 and -0.5, and v = 0.75 gives 1.5 and 0.5, and the second bar starts filling
	/// only past the midpoint.
	/// </summary>
	public void SetRage(float v)
	{
        if (m_UIRageBar != null)
		    m_UIRageBar.fillAmount = 2 * v;
        if (m_UIRageBarOver != null)
            m_UIRageBarOver.fillAmount = 2 * v - 1;
	}

    public void setCD(float percent)
    {
        if (m_UICDBar != null && m_UICDBarBackground != null)
        {
            m_UICDBar.fillAmount = percent;

            // Zero hides the bar and its background; any other value, including a negative one,
            // shows them.
            if (percent == 0)
            {
                m_UICDBar.gameObject.active = false;
                m_UICDBarBackground.gameObject.active = false;
            }
            else
            {
                m_UICDBar.gameObject.active = true;
                m_UICDBarBackground.gameObject.active = true;
            }
        }
    }

    public void SetTalk(string talk)
    {
        if (m_UITalk != null && m_UITalkLabel != null)
        {
            // An empty string collapses the bubble and clears the label.
            if (talk.Length <= 0)
            {
                m_UITalk.transform.localScale = Vector3.zero;
                m_UITalkLabel.text = talk;
            }
            else
            {
                // Width grows 20 units per character at a fixed height of 42, so "hello" gives a
                // bubble 100 wide. The bubble sits at 0.5 * 42 + 25 = 46 above the bar, and the
                // label is centred on it.
                m_UITalk.transform.localScale = new Vector3(talk.Length * 20, 42f, 1f);
                m_UITalk.transform.localPosition = new Vector3(0f, 0.5f * m_UITalk.transform.localScale.y + 25f, 0f);
                m_UITalkLabel.transform.localPosition = m_UITalk.transform.localPosition;
                m_UITalkLabel.text = talk;

                // The timer is created on first use and restarted on every non-empty message, so
                // it measures time since the latest line.
                if (m_Timer == null)
                {
                    m_Timer = new ETimer();
                }
                m_Timer.Stop();
                m_Timer.Start();
            }
        }
    }

    public string GetTalk()
    {
        if (m_UITalkLabel != null)
        {
            return m_UITalkLabel.text;
        }
        return string.Empty;
    }

    public void SetLevel(int v)
	{
		if (m_UILevel != null)
			m_UILevel.text = v.ToString();
	}

    public void SetVipLevel(int v)
    {
        if (m_UIVipLevel != null)
        {
            // Shows "v" followed by the level, for example v3; zero or a negative value clears the
            // label.
            if (v > 0)
            {
                m_UIVipLevel.text = "v" + v;
            }
            else
            {
                m_UIVipLevel.text = string.Empty;
            }
        }
    }
	
	public void SetPosition(Vector3 pos)
	{
		m_BloodBar.localPosition = pos;
        // Only while active: an x beyond 5000 disables the panel so it is not drawn, and any other
        // position enables it again.
        if (m_Panel != null && m_active)
        {
            if (pos.x > 5000f)
            {
                m_Panel.enabled = false;
            }
            else
            {
                m_Panel.enabled = true;
            }
        }
	}
	
    public Vector3 GetWorldPosition()
    {
        return m_BloodBar.position;
    }

	public Transform GetBloodBar()
	{
		return m_BloodBar;
	}

    public void SetColorGray()
    {
        // The current name colour is saved so SetColorNormal can restore it; the level label
        // returns to white rather than to a saved colour.
        m_UINameColor = m_UIName.color;
        m_UIName.color = new Color(0.6f, 0.6f, 0.6f);
        m_UILevel.color = new Color(0.6f, 0.6f, 0.6f);

        if (m_UIRageBar != null)
            m_UIRageBar.fillAmount = 0;
        if (m_UIRageBarOver != null)
            m_UIRageBarOver.fillAmount = 0;
    }

    public void SetNameColor(Color color)
    {
        m_UIName.color = color;
    }

    public void SetColorNormal()
    {
        m_UIName.color = m_UINameColor;
        m_UILevel.color = new Color(1, 1, 1);
    }
	public void Destroy()
	{
		NGUITools.Destroy(m_BloodBar.gameObject);
	}
	
	public string name
	{
		get { return m_UIName.text; }
		set
		{
			m_BloodBar.gameObject.name = value;
			m_UIName.text = value;
            // m_Offset holds the printed width of the new name in font units.
            m_Offset = m_UIName.font.CalculatePrintedSize(m_UIName.text, false, UIFont.SymbolStyle.None).x;
		}
	}
	
	public Transform parent
	{
		set {
			// Reparenting resets local scale and position so the clone starts at the new parent's
			// origin.
			m_BloodBar.parent = value;
			m_BloodBar.localScale = Vector3.one;
			m_BloodBar.localPosition = Vector3.zero;
		}
	}
	
	public bool displayNameOnly
	{
		get { return m_DisplayNameOnly; }
		set { m_DisplayNameOnly = value; }
	}

    public bool displayBloodOnly
    {
        get { return m_DisplayBloodOnly; }
        set { m_DisplayBloodOnly = value; }
    }
	
	public bool active
	{
		set {
            m_active = value;
            // The root is switched on first so the child toggles below take effect. In name-only
            // mode only the name follows value. In blood-only mode the health bar stays visible
            // while either active or target is set, and otherwise the whole clone follows value.
            m_BloodBar.gameObject.active = true;
			
			if (m_DisplayNameOnly)
			{
				m_UIName.gameObject.SetActiveRecursively(value);
			}
            else if (m_DisplayBloodOnly)
            {
                bool hbb_active = m_target || value;
                m_UIBloodBar.gameObject.SetActiveRecursively(hbb_active);
                m_UIBloodBarBackground.gameObject.SetActiveRecursively(hbb_active);
            }
			else
			{
				m_BloodBar.gameObject.SetActiveRecursively(value);
			}
		}
	}
	
	public bool target
	{
        set 
		{
            m_target = value;
			if (m_DisplayNameOnly)
			{
				// do nothing
                return;
			}
            else
			{
				// Outside name-only mode the whole clone follows the target flag. The active
				// setter is then reapplied when active is set, so an active bar stays visible
				// after target is cleared.
				m_BloodBar.gameObject.SetActiveRecursively(value);
                if(m_active) this.active = m_active;//控制和target独立，都开是开，都关是关
			}
		}
	}

	public UILabel UIName
	{
		get { return this.m_UIName; }
	}

    public UILabel UIVipLevel
    {
        get { return this.m_UIVipLevel; }
    }
	
	/// <summary>
	/// Returns null when no child has that name, which the optional widgets rely on.
	/// </summary>
	private T getUIElement<T>(string name) where T : Component
	{
		if (m_BloodBar.FindChild(name) == null)
			return null;
        return  m_BloodBar.FindChild(name).GetComponent<T>();
	}

    public TaskEffectType taskType
    {
        get { return m_TaskType; }
        set { m_TaskType = value; }
    }

    public ObjEffect_Task taskEffect
    {
        get { return m_TaskEffect; }
        set { m_TaskEffect = value; }
    }
    public BloodBarBoardManager.BloodBarType type
    {
        get { return m_Type; }
        set { m_Type = value; }
    }
}
