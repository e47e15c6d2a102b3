using UnityEngine;

/// <summary>
/// A LunHuiShiLian drop waiting for the player's choice. The script sits on a drop slot (with its
/// item cell and time slider), on the slot's "Yes Button" (ask for the drop) and "No Button" (give
/// it up), and on the slider, which counts the choice's time down and gives the drop up when the
/// time has run out. Each copy holds the drop it acts on (rdii).
/// </summary>
public class LHSLRollItem : MonoBehaviour
{
    public RecvDropItemInfo rdii;
    public BagItemBroad m_item;
    public UISlider remainSlider;
    public UILabel m_timeLabel;

    void OnClick()
    {
        if (rdii == null || LunHuiShiLianRollItemManager.Get().m_Board == null)
        {
            return;
        }
        if (gameObject.name == "Yes Button")
        {
            LunHuiShiLianRollItemManager.Get().m_Board.DealDropItem(rdii, RollItemOperateType.NEED);
        }
        else if (gameObject.name == "No Button")
        {
            LunHuiShiLianRollItemManager.Get().m_Board.DealDropItem(rdii, RollItemOperateType.ABANDON);
        }
    }

    void Update()
    {
        // Only the slider's copy keeps the time.
        if (m_timeLabel == null || rdii == null)
        {
            return;
        }
        UISlider slider = GetComponent<UISlider>();
        if (slider == null)
        {
            return;
        }
        rdii.remaintime -= Time.deltaTime;
        if (rdii.remaintime <= 0)
        {
            RecvDropItemInfo timeout = rdii;
            rdii = null;
            m_timeLabel.text = "0";
            slider.sliderValue = 0;
            if (LunHuiShiLianRollItemManager.Get().m_Board != null)
            {
                LunHuiShiLianRollItemManager.Get().m_Board.DealDropItem(timeout, RollItemOperateType.ABANDON);
            }
            return;
        }
        slider.sliderValue = rdii.remaintime / LunHuiShiLianRollItemManager.Get().m_Data.dropdealtime;
        m_timeLabel.text = ((int)rdii.remaintime).ToString();
    }
}
