/*
 * Sets up a detail panel. Start registers the board with OtherDetailManager, takes the manager's
 * m_detailData, and skins the shared backgrounds and separator lines. It then replaces the text on
 * four buttons with labels built by MainManager.CretaLabel and asks the manager to show the panel.
 * SetTiaoZhanBtnActive toggles the challenge button afterwards.
 */
using UnityEngine;
using System.Collections.Generic;

public class OtherDetailBroad : MonoBehaviour
{
    public OtherDetailData m_detailData;
    public Transform m_tiaozhan;

    public List<UISprite> m_PubList = new List<UISprite>();
    public List<UISprite> m_PubXianList = new List<UISprite>();
    void Start()
    {
        OtherDetailManager.Get().m_detailBroad = this;
        m_detailData = OtherDetailManager.Get().m_detailData;
        GameUI.Get().m_GameList.Add(OtherDetailManager.Get());

        //遍历填充UISprite

        foreach (UISprite item in m_PubList)
        {
            item.atlas = GameUI.Get().m_PubBGAtlas;
            item.spriteName = "bg";

            // Backgrounds whose names contain 1 get the second color; the rest get the first.
            if(item.name.Contains("1"))
            {
                item.color = GameUI.Get().m_BGColor2;
            }
            else
            {
                item.color = GameUI.Get().m_BGColor1;
            }
        }

        foreach (UISprite item in m_PubXianList)
        {
            item.atlas = GameUI.Get().m_PubBGAtlas;
            item.spriteName = "fengexian";
            item.MakePixelPerfect();
        }

        // Each button's char child is scaled to zero, and a new label is created on that button in
        // its place.
        Transform chakan = transform.FindChild("Anchor/View Button/char");
        chakan.localScale = Vector3.zero;
        MainManager.Get().CretaLabel("chakan", 0, 0, transform.FindChild("Anchor/View Button").gameObject, 50148, 24);

        Transform friend = transform.FindChild("Anchor/Friend Button/char");
        friend.localScale = Vector3.zero;
        MainManager.Get().CretaLabel("jiahaoyou", 0, 0, transform.FindChild("Anchor/Friend Button").gameObject, 50149, 24);


        Transform tiaozhan = transform.FindChild("Anchor/Tiaozhan Button/char");
        tiaozhan.localScale = Vector3.zero;
        MainManager.Get().CretaLabel("tiaozhan", 0, 0, transform.FindChild("Anchor/Tiaozhan Button").gameObject, 50151, 24);

        Transform liaotian = transform.FindChild("Anchor/Chat Button/char");
        liaotian.localScale = Vector3.zero;
        MainManager.Get().CretaLabel("liaotian", 0, 0, transform.FindChild("Anchor/Chat Button").gameObject, 50150, 24);

        OtherDetailManager.Get().Show(true);
    }

    public void SetTiaoZhanBtnActive(bool active)
    {
        // Does nothing when m_tiaozhan has not been assigned.
        if (m_tiaozhan != null)
        {
            MailBoxBoardManager.setButtonActive(m_tiaozhan,active);
        }
    }
}
