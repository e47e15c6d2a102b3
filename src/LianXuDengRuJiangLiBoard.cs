/*
 * On Awake, registers the board with LianXuDengRuJiangLiManager and adds that manager to GameUI's
 * m_GameList. It then hides the sign sprite and creates two size-24 labels under Self/Sign. All
 * three stay invisible because their scale is zero.
 */
using UnityEngine;

public class LianXuDengRuJiangLiBoard : MonoBehaviour {
	public Transform	m_Close;
	
    public Transform[]  m_CurItems;
	
	public Transform	m_LoginSign;
	public Transform	m_Days;
	public Transform	m_DaysProgress;
	public Transform	m_Description;
	public Transform	m_DescriptionAward;
	public Transform	m_Tips;
	public Transform	m_RewardTitle;
	
	public UILabel m_lblDengluqiandao;
	
	public UILabel m_lblLingqujiangli;
	
	// Use this for initialization
	void Awake () 
	{
		LianXuDengRuJiangLiManager.Get().m_Board = this;
		GameUI.Get().m_GameList.Add(LianXuDengRuJiangLiManager.Get());
		
		Transform obj = transform.FindChild("Self/Sign/Sprite (dengluqiandao)");
		
		obj.localScale = Vector3.zero;
		
		// Both labels are created at local position (0, 0) under the same Self/Sign parent, so
		// they overlap until something moves them.
		m_lblDengluqiandao = MainManager.Get().CretaLabel("lingqujiangli" ,0, 0, transform.FindChild("Self/Sign").gameObject, 50115, 24);
		
		m_lblLingqujiangli = MainManager.Get().CretaLabel("dengluqiandao" ,0, 0, transform.FindChild("Self/Sign").gameObject, 50116, 24);
		
		m_lblDengluqiandao.transform.localScale = Vector3.zero;
		
		m_lblLingqujiangli.transform.localScale = Vector3.zero;
	}
}
