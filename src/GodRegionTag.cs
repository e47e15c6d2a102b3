/*
 * A tag button in a region panel: Awake binds child widgets by name, a click passes m_Tag to
 * GodRegionManager.ProEvent, and the active-time property shows or hides a flag sprite.
 */
using UnityEngine;

public class GodRegionTag : MonoBehaviour {

    private UISprite m_sprCheck;
    public UILabel m_lblOpen;

    public UISprite m_sprGray;

    public UISprite m_sprFlag;

    public EMGODREGIONTAG m_Tag;
    public bool m_bIsLimitTime = false;                             //活动剩余时间限制
    private bool mIsInActiveTime;                                   //是否接近活动时间 

    public bool m_bIsHide = false;                                  //是否隐藏tag icon 面板

    public int m_iWeight;                               //活动权重

	// Use this for initialization

    void Awake()
    {
        // Children are found by exact name and overwrite any values set on the public fields in
        // the Inspector; a missing child makes Awake throw.
        m_sprCheck = transform.FindChild("Checkmark").GetComponent<UISprite>();
        m_lblOpen = transform.FindChild("Label").GetComponent<UILabel>();
        m_sprGray = transform.FindChild("gray").GetComponent<UISprite>();

        m_sprFlag = transform.FindChild("Sprite (tanhao)").GetComponent<UISprite>();
    }

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnClick()
    {
        GodRegionManager.Get().ProEvent(m_Tag);
    }


    public bool m_bIsInActiveTime
    {
        get { return mIsInActiveTime; }
        // The flag's alpha is 1 while in active time and 0 otherwise; if this runs before Awake
        // has found the flag, only the stored value changes.
        set {
            mIsInActiveTime = value;
            if (m_sprFlag != null)
            {
                m_sprFlag.alpha = mIsInActiveTime ? 1 : 0;
            }
        
        }
    }
}
