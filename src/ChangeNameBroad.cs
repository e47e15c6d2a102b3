/*
 * When the rename panel starts, it registers with its manager and GameUI's game list. It then
 * re-skins its background and close sprites from the shared atlas and sends the shared font to
 * every child label.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChangeNameBroad : MonoBehaviour
{
	public UISprite m_closespr;
	public UILabel inputLabel;

	public List<UISprite>m_PubList = new List<UISprite>();
	
	void Start()
	{
		ChangeNameManager.Get().m_Broad = this;
		GameUI.Get().m_GameList.Add(ChangeNameManager.Get());

		foreach(UISprite sprite in m_PubList)
		{
			sprite.atlas = GameUI.Get().m_PubBGAtlas;
			sprite.spriteName = "bg";
			// A plain substring test: any name containing '1' or '2', such as "bg12", gets
			// m_BGColor2.
			if(sprite.name.Contains("1")||sprite.name.Contains("2"))
			{
				sprite.color = GameUI.Get().m_BGColor2;
			}
			else
			{
				sprite.color = GameUI.Get().m_BGColor1;
			}
		}

		m_closespr.atlas = GameUI.Get().m_PubBGAtlas;
		m_closespr.spriteName = "guanbi";

		SetFont();
	}
	
	void SetFont()
	{
		gameObject.BroadcastMessage("SetLabel",GameUI.Get().m_MyFont,SendMessageOptions.DontRequireReceiver);
	}
}
