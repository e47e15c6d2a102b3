/*
 * Wires the guard-war board into GuardWarManager. Start registers the board and the manager,
 * styles labels at size 22, finds the tip panel, the honour panel, the scroll content and their
 * labels and stores them on the manager, and fills the honour header captions. The remaining
 * handlers either switch between the tip and honour panels by setting m_BroadType and swapping
 * localScale between zero and one, or forward entry, reward and paging requests as messages or
 * manager calls.
 */
using UnityEngine;

public class GuardWarBroad : MonoBehaviour
{
    void Start()
    {
        GuardWarManager.Get().m_Broad = this;
        GameUI.Get().m_GameList.Add(GuardWarManager.Get());
        SetFont();
        GuardWarManager.Get().m_TipPanel = transform.FindChild("TipPanel").gameObject;
        GuardWarManager.Get().m_HonourPanel = transform.FindChild("HonourPanel").gameObject;
        GuardWarManager.Get().m_HonourScrollObj = transform.FindChild("HonourPanel/ScrollPanel/GameObject").gameObject;
        GameUI.Get().SetPublicBg(GuardWarManager.Get().m_TipPanel.transform.FindChild("BgPanel/PublicBgPanel"));

        // !获得界面上的各种文本显示控件
        GuardWarManager.Get().m_RemainLabel = GuardWarManager.Get().m_TipPanel.transform.FindChild("RemainLabel").GetComponent<UILabel>();
        GuardWarManager.Get().m_Start1Label = GuardWarManager.Get().m_TipPanel.transform.FindChild("Start1Label").GetComponent<UILabel>();
        GuardWarManager.Get().m_Start2Label = GuardWarManager.Get().m_TipPanel.transform.FindChild("Start2Label").GetComponent<UILabel>();
        GuardWarManager.Get().m_TipLabel = GuardWarManager.Get().m_TipPanel.transform.FindChild("TipLabel").GetComponent<UILabel>();
        GuardWarManager.Get().m_MyselfScoreLabel = GuardWarManager.Get().m_TipPanel.transform.FindChild("TipLabel3").GetComponent<UILabel>();
        GuardWarManager.Get().m_HonourCellPrfab = GuardWarManager.Get().m_HonourPanel.transform.FindChild("ScrollPanel/GameObject/Cell").gameObject;
        // The three header captions come from dictionary text ids and are colored yellow.
        GuardWarManager.Get().m_HonourPanel.transform.FindChild("BgPanel/BgTextPanel/PlayerIndex").GetComponent<UILabel>().text = GameUI.Get().GetDicText(12586);
        GuardWarManager.Get().m_HonourPanel.transform.FindChild("BgPanel/BgTextPanel/PlayerIndex").GetComponent<UILabel>().color = Color.yellow;
        GuardWarManager.Get().m_HonourPanel.transform.FindChild("BgPanel/BgTextPanel/PlayerIntegral").GetComponent<UILabel>().text = GameUI.Get().GetDicText(12587);
        GuardWarManager.Get().m_HonourPanel.transform.FindChild("BgPanel/BgTextPanel/PlayerIntegral").GetComponent<UILabel>().color = Color.yellow;
        GuardWarManager.Get().m_HonourPanel.transform.FindChild("BgPanel/BgTextPanel/PlayerName").GetComponent<UILabel>().text = GameUI.Get().GetDicText(12588);
        GuardWarManager.Get().m_HonourPanel.transform.FindChild("BgPanel/BgTextPanel/PlayerName").GetComponent<UILabel>().color = Color.yellow;
        GuardWarManager.Get().m_PageTipLabel = GuardWarManager.Get().m_HonourPanel.transform.FindChild("PagTip").GetComponent<UILabel>();
        GuardWarManager.Get().m_TipPanel.transform.FindChild("TipLabel2").GetComponent<UILabel>().text = GameUI.Get().GetDicText(12630);
        GodRegionManager.Get().SetParent(transform, Vector3.zero, GuardWarManager.Get());

        // Show is called last, once every panel and label reference above has been stored on the
        // manager.
        GuardWarManager.Get().Show(true);
    }

    private void SetFont()
    {
        gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
        gameObject.BroadcastMessage("SetLabelSize", 22, SendMessageOptions.DontRequireReceiver);
    }

    private void DealHonour()
    {
        GuardWarManager.Get().m_BroadType = GuardWarBroadType.GUARD_HONOUR;
        // The scroll content is reset to y 297, and any SpringPosition on it is disabled so a
        // running spring no longer moves it off that spot.
        GuardWarManager.Get().m_HonourScrollObj.transform.localPosition = new Vector3(0, 297, 0);

        if (GuardWarManager.Get().m_HonourScrollObj.GetComponent<SpringPosition>())
        {
            GuardWarManager.Get().m_HonourScrollObj.GetComponent<SpringPosition>().enabled = false;
        }
        
        // Rows and the player's own entry are filled from data the manager already holds; nothing
        // is requested here.
        GuardWarManager.Get().SetDataShow(GuardWarManager.Get().m_CellDatas);
        GuardWarManager.Get().SetMyselfData(GuardWarManager.Get().m_MyselfCellData);
        // !关闭战况板界面
        GuardWarManager.Get().m_TipPanel.transform.localScale = Vector3.zero;
        // !打开荣誉界面
        GuardWarManager.Get().m_HonourPanel.transform.localScale = Vector3.one;   
    }
    
    private void DealEnter()
    {        
        // IsCanEnter gates the enter request. When it refuses, flow word 12628 is shown instead
        // and no message is sent.
        if (GuardWarManager.Get().IsCanEnter())
        {            
            SendNM_ACTIVITY_ENTERGUARDWARMsg msg = new SendNM_ACTIVITY_ENTERGUARDWARMsg();
            msg.Send();
        }
        else
        {
            ScreenFlowWordMgr.Get().Add(12628);
        }
    }    

    private void DealHonourReward()
    {
        // The award request is sent unconditionally, and nothing here waits for or checks a reply.
        SendNM_ACTIVITY_GUARDWARAWARD msg = new SendNM_ACTIVITY_GUARDWARAWARD();
        msg.Send();
    }
    
    private void ChangePage(int param)
    {
        GuardWarManager.Get().ChangePage(param);
    }
    
    private void DealHonourBack()
    {
        // !设置战况板状态
        GuardWarManager.Get().m_BroadType = GuardWarBroadType.GUARD_TIP;   
        // This mirrors DealHonour: the tip panel returns to full scale, the honour panel drops to
        // zero, and the scroll content is reset the same way so it starts at y 297 again.
        GuardWarManager.Get().m_TipPanel.transform.localScale = Vector3.one;
        GuardWarManager.Get().m_HonourPanel.transform.localScale = Vector3.zero;
        GuardWarManager.Get().m_HonourScrollObj.transform.localPosition = new Vector3(0, 297, 0);
        if (GuardWarManager.Get().m_HonourScrollObj.GetComponent<SpringPosition>())
        {
            GuardWarManager.Get().m_HonourScrollObj.GetComponent<SpringPosition>().enabled = false;
        }
    }
}
