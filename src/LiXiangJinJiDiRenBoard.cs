/*
 * Shows one opponent's name, level, head sprite and HP, all read from LiXiangJinJiDiRenManager's
 * m_data. Start registers the board with the manager, finds the child widgets by path, hides the
 * battle sprite, then calls the manager's Show. Reset and UpdateData_Enemy use the widget fields
 * set in initPra_Enemy, so they only work after Start has run.
 */
using UnityEngine;

public class LiXiangJinJiDiRenBoard : MonoBehaviour {
	public UISprite m_HeadImg;

	private UILabel m_Name;

	private UILabel m_Level;

	private UISlider m_HP;

	private UILabel m_lab_HP;

	public UISprite m_sprZhandouzhong;

	// Use this for initialization
	void Start () {
		// The board is registered before Show is called, so the manager's mbd field already points
		// at it when Show runs.
		LiXiangJinJiDiRenManager.Get().mbd = this;
		initPra_Enemy();
		UIAnchor anc = transform.GetComponent<UIAnchor>();
		anc.uiCamera = GameUI.Get().m_UICamera;
		gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
		gameObject.BroadcastMessage("SetLabelSize", 22, SendMessageOptions.DontRequireReceiver);	
		LiXiangJinJiDiRenManager.Get().Show(true);
	}
	/// <summary>
	/// Each child path must exist, or FindChild returns null and GetComponent throws.
	/// </summary>
	private void initPra_Enemy()
	{
		m_Name = transform.FindChild("Label/Mustername").GetComponent<UILabel>();
		m_Level = transform.FindChild("Level/Label").GetComponent<UILabel>();
		m_HeadImg = transform.FindChild("Sprite(Head)").GetComponent<UISprite>();
		m_HP = transform.FindChild("Slider (HP)").GetComponent<UISlider>();
		m_lab_HP = transform.FindChild("Label/Label(HP)").GetComponent<UILabel>();
		
		m_sprZhandouzhong = transform.FindChild ("Sprite (zhandouzhong)").GetComponent<UISprite>();
		// Screen.width / 2 is integer division. On a 1280-wide screen this gives x = -640 relative
		// to the parent.
		m_sprZhandouzhong.transform.localPosition = new Vector3(-Screen.width / 2, -80, 0);
		
		IsShowZhandouzhong(false);
	}
	
	/// <summary>
	/// The sprite is hidden by scaling it to zero rather than by deactivating it. Showing it
	/// restores a fixed 223 x 37 scale.
	/// </summary>
	public void IsShowZhandouzhong(bool isshow)
	{
		if(isshow)
		{
			m_sprZhandouzhong.transform.localScale = new Vector3(223, 37, 1);
		}
		else 
		{
			m_sprZhandouzhong.transform.localScale = Vector3.zero;	
		}
	}
	
	public void Reset()
	{
		UpdateData_Enemy();
		SetVipLv_Enemy();
		
		m_Name.text = LiXiangJinJiDiRenManager.Get().m_data.m_Name.ToString();
		m_HeadImg.spriteName= GetHeadImgName_Enemy(LiXiangJinJiDiRenManager.Get().m_data.m_HeadImgID);
	}
	
	public void UpdateData_Enemy()
	{
		m_Name.text = LiXiangJinJiDiRenManager.Get().m_data.m_Name.ToString();
		m_Level.text = LiXiangJinJiDiRenManager.Get().m_data.m_Level.ToString();
		// Mathf.Max keeps the divisor at least 1. If m_MaxHp is 0, the slider gets the raw current
		// HP. If current HP is 50 and max HP is 200, the slider gets 0.25.
		m_HP.sliderValue = (float)LiXiangJinJiDiRenManager.Get().m_data.m_CurHp / Mathf.Max(1,(float)LiXiangJinJiDiRenManager.Get().m_data.m_MaxHp );
		m_lab_HP.text = LiXiangJinJiDiRenManager.Get().m_data.m_CurHp + "/" + LiXiangJinJiDiRenManager.Get().m_data.m_MaxHp;
	}
	
	public void SetVipLv_Enemy()
	{
		
	}
	
	/// <summary>
	/// Only the IDs -1 to -4 have their own names. Any other ID, including positive ones, gets the
	/// same sprite as -3.
	/// </summary>
	public static string GetHeadImgName_Enemy(int HeadImgID)
	{
		switch(HeadImgID)
		{
		case -1:
			return "nanzhanshi";
		case -3:
			return "nvzhanshi";
		case -2:
			return "nanfashi";
		case -4:
			return "nvfashi";
		default:
			return "nvzhanshi";
		}
	}
	
	public void Clear()
	{
		gameObject.SetActiveRecursively(false);
	}
}
