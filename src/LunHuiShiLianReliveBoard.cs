/*
 * Shows the partner revive choice. Start registers the board and its manager with GameUI, skins
 * the background and close sprites, sets fonts and the confirm label, then fills in the texts
 * through SetUIInfo.
 */
#define ALLIN
using UnityEngine;
using System.Collections.Generic;

public class LunHuiShiLianReliveBoard : MonoBehaviour 
{
	public UILabel m_titleLabel;
	public UILabel m_normalLabel;
	public UILabel m_strengthenLabel;
	public UILabel m_yesLabel;
	public UICheckbox m_normalCheckbox;
	public UICheckbox m_strengthCheckbox;
	public List<UISprite> m_PubBgList = new List<UISprite>();
	public List<UISprite> m_PubCloseList = new List<UISprite>();
	
	// Use this for initialization
	void Start () {
		LunHuiShiLianReliveManager.Get().m_Board = this;
		GameUI.Get().m_GameList.Add(LunHuiShiLianReliveManager.Get());
		foreach(UISprite sprite in m_PubBgList)
		{
		    sprite.atlas = GameUI.Get().m_PubBGAtlas;
		    sprite.spriteName = "bg";
		    // Names containing 1, 2 or 3 take the second background color, e.g. "Bg2", while
		    // others such as "Bg" take the first; a name like "Bg10" also matches.
		    if(sprite.name.Contains("1")|| sprite.name.Contains("2") || sprite.name.Contains("3"))
            {
                sprite.color =  GameUI.Get().m_BGColor2;
            }
            else
            {
                sprite.color =  GameUI.Get().m_BGColor1;
            }
		}
		foreach(UISprite sprite in m_PubCloseList)
		{
		    sprite.atlas =  GameUI.Get().m_PubBGAtlas;
		    sprite.spriteName = "guanbi";
		    sprite.MakePixelPerfect();
		}
		SetFont();
		
		transform.FindChild("Yes Button/Label").GetComponent<UILabel>().text = GameUI.Get().GetDicText(25017);
		SetUIInfo();
	}
	
	#region Init
	private void SetFont(){
		gameObject.BroadcastMessage("SetLabel",GameUI.Get().m_MyFont,SendMessageOptions.DontRequireReceiver);
	}
	#endregion
	
	/// <summary>
	/// Resets the choice to the normal checkbox and the LOW revive type on every call. It then
	/// formats into the labels the partner name looked up by m_relivePartnerId, for the title, and
	/// the two costs, true for normal and false for strengthened.
	/// </summary>
	public void SetUIInfo()
	{
		m_normalCheckbox.isChecked = true;
		
		LunHuiShiLianReliveManager.Get().m_Data.m_curReliveType = RelivePartnerType.LOW;
		
		m_titleLabel.text = string.Format(GameUI.Get().GetDicText(10633), GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[LunHuiShiLianReliveManager.Get().m_Data.m_relivePartnerId].m_sName);
		m_normalLabel.text = string.Format(GameUI.Get().GetDicText(10634), LunHuiShiLianReliveManager.Get().ReliveCostMoney(true));
		m_strengthenLabel.text = string.Format(GameUI.Get().GetDicText(10635), LunHuiShiLianReliveManager.Get().ReliveCostMoney(false));
	}
}
