/*
 * Sets up the hell-honour ranking screen in Start: registers with HellHonourManager and GameUI,
 * applies the font and shared backgrounds, hands the manager its scroll parents and divider
 * sprites, then shows it. Callbacks close the screen, send the ranking-reward request, or switch
 * the scene type and show it again.
 */
using UnityEngine;

/*
 * Summary 
 * 每个界面都会挂载一个broad，
 * 用于处理界面上的手动操作。
 */

public class HellHonourBroad : MonoBehaviour
{
    public GameObject m_HellHonourCellPrefab;

    public HellHonourBroad()
    {
    }

    void Start()
    {
        HellHonourManager.Get().m_Broad = this;
        GameUI.Get().m_GameList.Add(HellHonourManager.Get());

        SetFont();
        GameUI.Get().SetPublicBg(transform.FindChild("BgPanel" + "/" + "PublicBgPanel"));
        // The public background is applied to the cell prefab itself, so copies instantiated from
        // it afterwards carry it.
        GameUI.Get().SetPublicBg(m_HellHonourCellPrefab.transform.FindChild("PublicBg4"));

        UILabel lblTip = transform.FindChild("BgPanel/Tip").GetComponent<UILabel>();
        lblTip.text = GameUI.Get().GetDicText(12575);

        // These references are set before Show(true) at the end of Start.
        HellHonourManager.Get().m_OneLayerParent = transform.FindChild("ScrollPanel/OneLayer");
        HellHonourManager.Get().m_SecondLayerParent = transform.FindChild("ScrollPanel/SecondLayer");

        HellHonourManager.Get().m_OneLayerSprite = transform.FindChild("BgPanel" + "/" + "OneLayer" + "/" + "SlicedSprite (fengexian)").GetComponent<UISprite>();
        HellHonourManager.Get().m_SecondLayerSprite = transform.FindChild("BgPanel" + "/" + "SecondLayer" + "/" + "SlicedSprite (fengexian)").GetComponent<UISprite>();

        HellHonourManager.Get().Show(true);
    }

    void SetFont()
    {
        gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
        gameObject.BroadcastMessage("SetLabelSize", 22, SendMessageOptions.DontRequireReceiver);
    }

    void DealCloseButton()
    {
        HellHonourManager.Get().Show(false);
    }

    void DealReward(int param)
    {
        // Sends the ranking-reward request regardless of param.
        SeRecvNM_GET_HELL_RANKING_REWARD resceive = new SeRecvNM_GET_HELL_RANKING_REWARD();
        resceive.Send();
    }

    void ChangeScene(int param)
    {
        // param is cast straight to HellHonourSceneType, and Show(true) then redraws for that
        // scene.
        HellHonourManager.Get().m_CurSceneType = (HellHonourSceneType)param;
        HellHonourManager.Get().Show(true);
    }
}
