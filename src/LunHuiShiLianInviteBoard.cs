/*
 * Shows one reincarnation-trial team invitation, drawing the inviter's name, level, profession,
 * head image and target map from m_curInviteInfo. Start registers the board, styles it and fills
 * it through InitUI, which can be called again to show a new invitation.
 */
using UnityEngine;
using System.Collections.Generic;

public class LunHuiShiLianInviteBoard : MonoBehaviour
{
    public List<UISprite> m_PubBgList = new List<UISprite>();

    public UISprite m_HeadSprite;

    public UILabel m_NameLabel;
    public UILabel m_ProfLabel;
    public UILabel m_LevelLabel;
    public UILabel m_InviteContentLabel;
    public UILabel m_yesLabel;
    public UILabel m_noLabel;

    void Start()
    {
        LunHuiShiLianInviteManager.Get().m_Board = this;
        GameUI.Get().m_GameList.Add(LunHuiShiLianInviteManager.Get());
        foreach (UISprite sp in m_PubBgList)
        {
            sp.atlas = GameUI.Get().m_PubBGAtlas;
            sp.spriteName = "bg";
            // Backgrounds whose names contain 1, 2 or 3 get m_BGColor2, and all others get
            // m_BGColor1.
            if (sp.name.Contains("1") || sp.name.Contains("2") || sp.name.Contains("3"))
            {
                sp.color = GameUI.Get().m_BGColor2;
            }
            else
            {
                sp.color = GameUI.Get().m_BGColor1;
            }
        }

        SetFont();

        m_HeadSprite.atlas = GameUI.Get().m_HeadsAtlas;
        m_LevelLabel.color = Color.yellow;
        m_ProfLabel.color = Color.yellow;
        m_NameLabel.color = Color.green;
        m_yesLabel.text = GameUI.Get().GetDicText(10582);
        m_noLabel.text = GameUI.Get().GetDicText(25016);
        InitUI();
    }
    void SetFont()
    {
        gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
    }

    public void InitUI()
    {
        LHSLInviteInfo inviteInfo = LunHuiShiLianInviteManager.Get().m_Data.m_curInviteInfo;

        m_NameLabel.text = inviteInfo.strInviterName;
        m_LevelLabel.text = "LV" + inviteInfo.iInviterLevel.ToString();
        m_ProfLabel.text = RoleBroad.GetProfessionName(inviteInfo.iPro);
        // Profession and gender select the head image code. Profession 0 gives -1, or -3 when the
        // gender is non-zero. Any other profession gives -4 when the gender is non-zero and -2
        // otherwise.
        int res = -1;
        if (inviteInfo.iPro == 0)
        {
            if (inviteInfo.iGender != 0) res = -3;
        }
        else if (inviteInfo.iGender != 0)
        {
            res = -4;
        }
        else
        {
            res = -2;
        }
        m_HeadSprite.spriteName = MusterBroad.GetHeadImgName(res);
        // Only the last two digits of the map id are shown. For example, 2015 is shown as 15.
        m_InviteContentLabel.text = string.Format(GameUI.Get().GetDicText(10584), (inviteInfo.iTeamWorkMapId % 100));
    }
}
