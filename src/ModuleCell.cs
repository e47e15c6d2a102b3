/*
 * A module cell that shows or hides itself by the player's newcomer progress, blinks a text bubble
 * and pulses the m_sprTanHao sprite's scale. While m_IsTop is true, Awake skips the child lookups
 * and every visual method returns early, so only m_bIsOpen is tracked. Otherwise Update drives
 * three per-frame effects: an eight-frame sprite sequence that opens the cell on its third frame,
 * the bubble blink, and the scale pulse. CheckState picks Open or Close from m_iCondition through
 * IsNeed.
 */
using UnityEngine;

public class ModuleCell : MonoBehaviour
{
    // 开启角色界面伙伴栏位的新手引导组（IsNeed 的参数）: 13-15 开第一个, 21-23 第二个, 26 第三个, 37 第四个
    public enum GOTYPE
    {
        TYPE_SUOLONGTA = 13,
        TYPE_SHILIANTA = 14,
        TYPE_TIANSHENTA = 15,
        TYPE_LongTaLvYou = 21,
        TYPE_WangZeZhiDi = 22,
        TYPE_ZhenBiZhiQuan = 23,
        TYPE_JiangHuJueQi = 26,
        TYPE_BANGHUI = 37,
    }

    public EM_MODULES m_eModule;
    
    public UISprite m_sprBg;
    UISprite m_sprGray;
    UISprite m_sprAnimation;
    bool m_bStart = false;

    /// <summary>
    /// A value of 0 means the cell has no condition and is always opened by CheckState.
    /// </summary>
    public int m_iCondition = 0;
    public bool m_bIsOpen = false;

    private UILabel m_lblBubble;
    private UISprite m_sprBubbleBG;
    bool m_bBubbleStart = false;
    private float mDelta2;
    private GameObject m_goBubble;
    ETimer m_Time = new ETimer();
	bool bb = true;
	
	UISprite m_sprTanHao;
	bool m_bTanHaoStart = false;
	Vector3 m_vDefault;
	Vector3 m_vOffset;
	Vector3 mvDelta = new Vector3(4.0f, 4.0f, 1);
	bool flag = true;

    public int m_iDir = 0;
    public int m_iWeight = 0;

    public bool m_IsTop = true;

    // Use this for initialization
    void Awake()
    {
        // Top cells have none of these children, so the lookups below would fail for them.
        if (m_IsTop)
        {
            return;
        }

        m_sprBg = transform.FindChild("Background").GetComponent<UISprite>();
        m_sprGray = transform.FindChild("gray").GetComponent<UISprite>();
        m_sprAnimation = transform.FindChild("animation").GetComponent<UISprite>();



        m_goBubble = transform.FindChild("Bubble").gameObject;
        m_lblBubble = transform.FindChild("Bubble/Label").GetComponent<UILabel>();
        m_sprBubbleBG = transform.FindChild("Bubble/Sprite(bubble)").GetComponent<UISprite>();
		
		m_sprTanHao = transform.FindChild("Sprite (activityOpen)").GetComponent<UISprite>();
		// The pulse swings the x and y scale between this default and 1.1 times it.
		m_vDefault = m_sprTanHao.transform.localScale;
		m_vOffset = Vector3.Scale(m_vDefault, new Vector3 (1.1f, 1.1f, 1));
    }

    private float mDelta;
    private int cnt = 0;

	void  Update() {
		if (m_IsTop) {
			return;
		}
		
		if (m_bStart && m_sprAnimation != null) {
			mDelta += Time.deltaTime;
			// Frames advance every 4/24 ≈ 0.167 s. Subtracting FD instead of zeroing keeps the
			// leftover time, so a delta of 0.2 leaves 0.033 toward the next frame.
			float FD = 4.0f / 24;
			if (FD < mDelta) {
				mDelta = (FD > 0) ? mDelta - FD : 0;
				// cnt is raised before the test, so ticks 1 to 8 show "Module1" to "Module8" and
				// the ninth tick hides the sprite and resets the counter.
				if (++cnt <= 8) {
					{
						m_sprAnimation.spriteName = "Module" + cnt;
						if (cnt == 3) {
							Open();
						}
					}
				} else {
					m_bStart = false;
					m_sprAnimation.alpha = 0;
					cnt = 0;
				}
			}
		}

		UpdateBubbleTitle();
		UpdateNewActivity();
	}
	
	public void Close() {
		m_bIsOpen = false;
		if (m_IsTop) {
			return;
		}
		// Zero scale hides the cell and the disabled collider stops it from getting clicks.
		this.transform.localScale = Vector3.zero;
		m_sprAnimation.alpha = 0;
		m_sprBg.alpha = 0;
		m_sprGray.alpha = 0;
		this.collider.enabled = false;
	}
	
	public void FirstOpen() {
        FirstOpenManager.Get().Add(this);
	}
	
	public void Open() {
		m_bIsOpen = true;
		if (m_IsTop) {
			return;
		}
		this.transform.localScale = Vector3.one;
		m_sprBg.alpha = 1;
		m_sprGray.alpha = 0;
		this.collider.enabled = true;
	}
	
	// 辨識的固定公式
	public void CheckState() {
		if (m_iCondition == 0) {
			Open ();
		} else {
			if (IsNeed(m_iCondition)) {
				Open ();
			} else {
				Close ();
			}
		}
	}
	
	public static bool IsNeed(int groupid) {
		// True once the player's newcomer index has reached the group; an index of 14 passes for
		// group 13 but not for group 15.
		if (GameMain.m_sGameMain.m_Me.m_Data.m_iNewComerIndex >= groupid) {
			return true;
		} else {
			return false;
		}
	}

	void UpdateBubbleTitle()
	{
		if (m_bBubbleStart && m_sprBubbleBG != null)
		{
			mDelta2 += Time.deltaTime;
			float FD = 4.0f / 24;
			if (FD < mDelta2)
			{
				mDelta2 = (FD > 0) ? mDelta2 - FD : 0;
				// Each 1/6 s the bubble background switches between full alpha and 0.7.
				bb = (!bb);

                m_sprBubbleBG.alpha = bb ? 1.0f : 0.7f;
			}
		}
        // This check runs whether or not the bubble is blinking; once m_Time reports
        // TimePass(5.0f), the timer stops and the bubble is hidden.
        if (m_Time.TimePass(5.0f))
        {
            m_Time.Stop();
            m_bBubbleStart = false;
           
            m_goBubble.SetActiveRecursively(false);
        }
		    
	}

    public void BubbleStart(string context)
    {
        if (m_IsTop)
        {
            return;
        }

        // A bubble is shown only on a cell whose condition is met, the same rule CheckState uses
        // to open it.
        if (m_iCondition != 0)
        {
            if (!IsNeed(m_iCondition))
            {
                return;
            }
        }

        // Stop comes before Start so a bubble already showing has its timer begun again.
        m_Time.Stop();
        m_Time.Start();
        m_bBubbleStart = true;
        m_lblBubble.text = context;
        m_goBubble.SetActiveRecursively(true);
    }

    public void BubbleClose()
    {
        if (m_IsTop)
        {
            return;
        }
        m_Time.Stop();
        m_bBubbleStart = false;
        m_goBubble.SetActiveRecursively(false);
    }
	
	

    public void UpdateNewActivity()
    {
		if (m_sprTanHao != null && m_bTanHaoStart) {
			if (flag) {
				// x and y grow by 4 * 3 = 12 per second; with a default x of 40 the swing to 44
				// takes about 0.33 s.
				m_sprTanHao.transform.localScale += mvDelta * Time.deltaTime * 3;
				// Only x decides when to turn; z also moves because mvDelta has a z of 1.
				if (m_sprTanHao.transform.localScale.x >= m_vOffset.x) {
					flag = false;
				}
			}
			else {
                m_sprTanHao.transform.localScale -= mvDelta * Time.deltaTime * 3;
				if (m_sprTanHao.transform.localScale.x <= m_vDefault.x) {
					flag = true;
				}
			}
		}
		
		
    }
	
	public void TanHaoOpen() {
		if (m_IsTop) {
			return;
		}
		
		m_bTanHaoStart = true;
		m_sprTanHao.alpha = 1;
	}
	
	
	public void TanHaoClose() {
		if (m_IsTop) {
			return;
		}
		m_bTanHaoStart = false;
		m_sprTanHao.alpha = 0;
	}
}
