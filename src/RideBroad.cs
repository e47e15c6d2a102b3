/*
 * Shows the rides in pages of eight, each with a summon or dismiss button. Update calls updateUI
 * every frame, but updateUI only redraws when RideManager's m_NeedUpdate is set, and it clears the
 * flag afterward. The page buttons set the flag to force a redraw. The current page is static, so
 * it survives the board being rebuilt.
 */
using UnityEngine;

public class RideBroad : MonoBehaviour
{
    private UIFont font;
    public UILabel pageLabel;
    public UISprite[] buttons = new UISprite[8];
    public UILabel[] labels = new UILabel[8];
    public GameObject[] items = new GameObject[8];
    private RideData[] data;
    private static int m_PageCount = 1;

    private static int m_currPage = 1;

    private static int m_ItemCountPerPage = 8;
    void Start()
    {
        RideManager.Get().m_RideBroad = this;
        font = GameUI.Get().m_MyFont;
        GameUI.Get().m_GameList.Add(RideManager.Get());
		
		SetFont();
        updateUI();
    }

	private void SetFont()
	{
		gameObject.BroadcastMessage("SetLabel",font,SendMessageOptions.DontRequireReceiver);
		gameObject.BroadcastMessage("SetLabelSize",22,SendMessageOptions.DontRequireReceiver);
	}

    void Update()
    {
        updateUI();
    }

    public void updateUI()
    {
        if (RideManager.Get().m_NeedUpdate)
        {
            data = RideManager.Get().getData();

            // Rounds up: 17 rides give (17 + 7) / 8 = 3 pages, and with no rides the result 0 is
            // raised to 1.
            int pageCount = (data.Length + m_ItemCountPerPage - 1) / m_ItemCountPerPage;

            if (pageCount == 0)
            {
                pageCount++;
            }

            pageLabel.text = m_currPage.ToString() + "/" + pageCount;
            for (int i = 0; i < m_ItemCountPerPage; i++)
            {
                // Slot i on page p shows entry (p - 1) * 8 + i, e.g. page 2 slot 3 shows entry 11.
                // Slots past the end are hidden. The page is not clamped, so a page beyond the
                // data hides every slot.
                int index = (m_currPage - 1) * m_ItemCountPerPage + i;
                if (index < data.Length)
                {
                    UISprite button = buttons[i];
                    labels[i].text = data[index].m_Desc;
                    items[i].SetActiveRecursively(true);
                    if (data[index].m_Rided)
                    {
                        button.spriteName = "xiuxi char";
                    }
                    else
                    {
                        button.spriteName = "zhaohuan char";

                    }
                }
                else
                {
                    items[i].SetActiveRecursively(false);
                }
            }
            RideManager.Get().m_NeedUpdate = false;
        }

    }

    public void PrevButtonPressed()
    {
        if (m_currPage > 1)
        {
            m_currPage--;
            RideManager.Get().m_NeedUpdate = true;
            updateUI();
        }
    }

    public void NextButtonPressed()
    {
        // Moves on only while entries remain past the current page: 16 rides on page 2 give 16 >
        // 16, so it stops.
        if (RideManager.Get().getData().Length > (m_currPage * m_ItemCountPerPage))
        {
            m_currPage++;
            RideManager.Get().m_NeedUpdate = true;
            updateUI();
        }
    }

    public void itemClicked(int index)
    {
        // The index goes straight into data as filled by the last redraw. A ride not in use is
        // summoned unless the player already rides or is in the running state, and each of those
        // cases is refused with a message. A ride in use is dismissed.
        if (!data[index].m_Rided)
        {
            if (GameMain.m_sGameMain.m_Me.m_Rided)
            {
                ScreenFlowWordMgr.Get().Add(10285);
                return;
            }
            if (GameMain.m_sGameMain.m_Me.GetActionState() == OBJ_ACTION.OBJ_STATE_PAO_BU)
            {
                ScreenFlowWordMgr.Get().Add(10286);
                return;
            }
            SendNM_QUERY_SUMM_RIDE request = new SendNM_QUERY_SUMM_RIDE();
            request.rideindex = data[index].m_Index;
            request.Send();
        }
        else
        {
            SendNM_QUERY_DISSUMM_RIDE request = new SendNM_QUERY_DISSUMM_RIDE();
            request.rideindex = data[index].m_Index;
            request.Send();
        }
    }

}
