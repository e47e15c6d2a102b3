/*
 * One tab of the helper panel. Show toggles the tab's own button object, its m_Collect and m_Board
 * content and its divider, and reports a shown tab's index back to NewComerHelperManager. A tab
 * whose m_IsEnabled is false hides itself and its content no matter what is asked.
 */
using UnityEngine;

public class NewComerHelperSelectionBroad : MonoBehaviour {
    public GameObject m_Collect;
    public GameObject m_Board;
    public int m_Index;

    public bool m_IsEnabled;

    private UISprite m_FenGeXian;

    void Awake() {
        // The divider is found under this object's parent. If it is missing, Awake throws.
        m_FenGeXian = transform.parent.Find("Sprite (fengexian)").GetComponent<UISprite>();		
		// Only the tab with this exact name takes m_IsEnabled from UISwitch.m_jihuomaSwitch; all
		// other tabs keep the inspector value.
		if(transform.name == "Sprite (duihuanyoujiang1)")
		{
			if(UISwitch.m_jihuomaSwitch)
				m_IsEnabled = true;
			else
				m_IsEnabled=false;
		}
		
    }
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void Show(bool isShow) {
        if (!m_IsEnabled)
        {
            gameObject.active = false;
            m_FenGeXian.gameObject.SetActiveRecursively(false);
            m_Collect.SetActiveRecursively(false);
            m_Board.SetActiveRecursively(false);
        }
        else
        {
            m_FenGeXian.gameObject.SetActiveRecursively(true);
            if (isShow)
            {
                m_Collect.SetActiveRecursively(true);
                if (m_Board != null && !m_Board.active)
                {
                    m_Board.SetActiveRecursively(true);
                }
                // A selected tab hides its own button while showing its content, and an unselected
                // tab does the reverse.
                gameObject.active = false;
                NewComerHelperManager.Get().SetIndex(m_Index);
            }
            else
            {
                m_Collect.SetActiveRecursively(false);
                // m_Board is null-checked, but m_Collect is not, so every tab needs m_Collect
                // assigned.
                if (m_Board != null)
                {
                    m_Board.SetActiveRecursively(false);
                }
                gameObject.active = true;
            }
        }
    }
}
