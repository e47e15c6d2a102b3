/*
 * Shows a growth level on a slider and a count label, both read as bytes from m_ItemList[7].
 * Tisheng and Huoqu send SeReNM_SOUL_COUNT with errcode 1 and 2.
 */
using UnityEngine;
using System.Collections;

public class ShenjiangyangchengBroad : MonoBehaviour {
    private int m_iLevel;
    private int m_iLingqi;
    public UISlider m_uisYangcheng;

    public UILabel m_viplabel;

    public UILabel m_lingqi;

    /// <summary>
    /// Slider positions indexed by level 0–7. SetLevel uses the last one for every level of 7 and
    /// above.
    /// </summary>
    float[] m_weizhi = new float[] { 0f, 0.04128679f, 0.166376f, 0.3287258f, 0.4724454f, 0.6321338f, 0.8077909f, 0.9754637f };
    int[] m_iTisheng = new int[] { 1, 2, 4, 6, 8, 10, 12 };

    void Tisheng()
    {
        SendSoulMSG(1);
    }

    void Huoqu()
    {
        SendSoulMSG(2);
    }


    public void SendSoulMSG(byte b)
    {
        SeReNM_SOUL_COUNT msg = new SeReNM_SOUL_COUNT();
        msg.errcode = b;
        msg.Send();        
    }

    /// <summary>
    /// At level 7 or above, the "Huode Button" is rewired to call Huoqu. Below 7, it is hidden
    /// together with its children.
    /// </summary>
    public void SetLevel(int i)
    {
        if (i >= 7)
        {
            m_uisYangcheng.sliderValue = m_weizhi[7];

                ((Transform)transform.FindChild("Huode Button")).GetComponent<UIButtonMessage>().functionName = "Huoqu";
        }
        else
        {
            m_uisYangcheng.sliderValue = m_weizhi[i];
            ((Transform)transform.FindChild("Huode Button")).gameObject.SetActiveRecursively(false);
        }
    }

    public void Refresh()
    {
        ArrayList alist = GameMain.m_sGameMain.m_Me.m_ItemList[7];
        // The entries must be boxed bytes. Unboxing a boxed value of another type into byte
        // throws.
        byte level = (byte)alist[0];
        byte lingqi = (byte)alist[1];
        SetLevel(level);
        m_lingqi.font = GameUI.Get().m_MyFont;
        m_lingqi.text = lingqi.ToString();
    }
}
