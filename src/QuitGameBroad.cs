/*
 * Fills the quit-game dialog. Start registers the board with QuitGameManager and GameUI's
 * m_GameList, writes the button labels from dictionary text, applies the font, sets the background
 * sprites and title in Init, and then Reset writes five content lines chosen by the player's
 * level.
 */
using System.Collections.Generic;
using UnityEngine;

public class QuitGameBroad : MonoBehaviour
{
    public List<UILabel> m_ContentLabelList;
    public UILabel m_TitleLabel;
    public UISprite m_bg1, m_bg, m_Tag;
    void Start()
    {
        QuitGameManager.Get().m_Broad = this;
        GameUI.Get().m_GameList.Add(QuitGameManager.Get());
        UILabel Label = transform.FindChild("CancelButton/Sprite").GetComponent<UILabel>();
        Label.text = GameUI.Get().GetDicText(50159);
        Label = transform.FindChild("OKButton/Sprite").GetComponent<UILabel>();
        Label.text = GameUI.Get().GetDicText(50160);
        SetFont();
        Init();
        Reset();
    }
    public void Reset()
    {
        int lv = GameMain.m_sGameMain.m_Me.GetLevel();
        int index = 0;
        // Each level band picks a block of five consecutive dictionary ids: below 1 starts at
        // 10716, 1 to 20 at 10696, 21 to 30 at 10701, 31 to 40 at 10706, and above 40 at 10711.
        // Example: level 25 shows ids 10701 to 10705. m_ContentLabelList needs at least five
        // labels.
        for (int i = 0; i < 5; ++i)
        {
            if (lv < 1)
            {
                index = 10716 + i;
            }
            else
            if (lv >= 1 && lv <= 20)
            {
                index = 10696 + i;
            }
            else if (lv > 20 && lv <= 30)
            {
                index = 10701 + i;
            }
            else if (lv > 30 && lv <= 40)
            {
                index = 10706 + i;
            }
            else if (lv > 40)
            {
                index = 10711 + i;
            }
            m_ContentLabelList[i].text = GameUI.Get().GetDicText(index);
        }
    }
    void Init()
    {
        m_bg1.atlas = GameUI.Get().m_PubBGAtlas;
        m_bg1.color = GameUI.Get().m_BGColor2;
        m_bg1.spriteName = "bg";
        m_bg.atlas = GameUI.Get().m_PubBGAtlas;
        m_bg.color = GameUI.Get().m_BGColor1;
        m_bg.spriteName = "bg";
        m_Tag.atlas = GameUI.Get().m_PubBGAtlas;
        m_Tag.spriteName = "tag1";
        m_TitleLabel.text = GameUI.Get().GetDicText(10721);

    }
    void SetFont()
    {
        gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
    }
}
