/*
 * Owns the row of Partner slots and fills them from the player's arrangement list plus an optional
 * helper partner. Show(true) hands LoadPartnerArrange to a LoadCommond; it returns false while the
 * arrangement list is empty or the helper partner is still awaited outside scene 9206, and only
 * then fills the slots. m_bCDing is the shared cooldown flag that the slots read and clear.
 */
using UnityEngine;
using System.Collections.Generic;
using StepData;

public class PartnerHeadsBoard : MonoBehaviour
{
	public bool m_bCDing = false;
    UILabel m_lblTishi;
	
	public List<Partner> m_List = new List<Partner>();
	UIPanel[] m_Panels;
	
	
    void Awake()
    {
        m_lblTishi = transform.FindChild("Label(tishi)").GetComponent<UILabel>();
		// Finds item0 to item3, then clones item3 as item4 at x = 320, so the list holds five
		// slots.
		for (int i = 0; i < 4; i++) {
			Partner partner = transform.FindChild("item" + i).GetComponent<Partner>();
			m_List.Add(partner);
			if (i == 3) {
				GameObject obj = Instantiate(partner.gameObject) as GameObject;
				obj.name = "item4";
				obj.transform.parent = partner.transform.parent;
				obj.transform.localPosition = new Vector3(320.0f, 0, 0);
				m_List.Add(obj.GetComponent<Partner>());
			}
		}
		
		this.gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
		
		// Panels are gathered after the clone so item4's are included; they stay disabled until a
		// slot is filled.
		m_Panels = this.transform.GetComponentsInChildren<UIPanel>();
		EnablePanel(false);
    }
	
    void Start()
    {
        m_lblTishi.SetLabelSize(28);
        m_lblTishi.text = GameUI.Get().GetDicText(10610);
    }
	
	
	void Update()
	{
		
	}
	
	
	public void DoSummon()
	{
		foreach (Partner partner in m_List) {
			partner.BeginCD();
		}
		
	}
	
	public void Reset()
	{
		foreach (Partner partner in m_List) {
			partner.Clear();
		}
		SetPartners();
	}
	
	public void Show(bool isShow, BP_MAP_TYPE type)
	{
		if (isShow) {
			this.gameObject.transform.localScale = Vector3.one;
			new LoadCommond(LoadPartnerArrange);
			
			m_bCDing = false;
			// The hint label is visible only on a battleground map.
			m_lblTishi.alpha = (type == BP_MAP_TYPE.MAP_TYPE_BATTLEGROUND) ? 1 : 0;
		} else {
			this.gameObject.transform.localScale = Vector3.zero;
			
			EnablePanel(false);
		}
	}
	
	public void SetDied(long partnerGuid)
	{
		foreach (Partner partner in m_List) {
			if (partner.m_PartGUID == partnerGuid) {
				partner.m_isDied = true;				 
				break;
			}
		}
	}
	
	public void SetRelive(long partnerGuid)
	{
		foreach (Partner partner in m_List) {
			if (partner.m_PartGUID == partnerGuid) {
				partner.m_isDied = false;				 
				break;
			}
		}
	}
	
	private bool LoadPartnerArrange()
	{
		if (GameMain.m_sGameMain.m_Me.m_Data.m_GeneralArrangeList.Count == 0) {
			return false;
		}
		
		if (HelpfulPartnerManager.Get().WaitForHelpfulPartner() && GameMain.m_sGameMain.m_CurSceneID != 9206)
		{
			return false;
		}
		SetPartners();
		return true;
	}
	
	private void SetPartners()
	{
		List<int> tempS = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralArrangeList;
		int index = 0;
		for (int i = 0; i < m_List.Count; i++) {
			m_List[i].Clear();
		}
		
		// Zero ids are skipped and the rest fill slots in order: [101, 0, 205] puts 101 in slot 0
		// and 205 in slot 1, and a helper takes slot 2.
		for (int i = 0; i < tempS.Count; i++) {
			if (tempS[i] != 0) {
				m_List[index].SetData(tempS[i], false);
				index++;
			}
		}
		
		// 检测援护伙伴
		if (HelpfulPartnerManager.Get().HasHelpfulPartner()) {
			m_List[index].SetData(HelpfulPartnerManager.Get().m_Data.m_curPartnerId, true);
			index++;
		}
		
		// Panels are enabled only when at least one slot was filled.
		if (index > 0) {
			EnablePanel(true);
		}
	}
	
	void EnablePanel(bool enabled)
	{
		foreach (UIPanel panel in m_Panels)
		{
			panel.enabled = enabled;
		}
	}
}
