/*
 * Wires the redeem panel to ExchangeManager on Awake, caching the input field and the confirm
 * collider, then asks the manager to show it. Init clears the input and focuses it. The confirm
 * handler sends an ExchangeMsg carrying the typed text.
 */
using UnityEngine;

/// <summary>
/// Gift code redeem screen; sends the entered code and blocks resubmission until the answer comes.
/// </summary>
public class ExchangeBroad : MonoBehaviour {

    private ExchangeManager m_Manager;
    private UIInput m_Input;
    public BoxCollider m_SureBoxcollider;

    void Awake()
    {
        m_Manager = ExchangeManager.Get();
        m_Manager.m_ExchangeBroad = this;
        GameUI.Get().m_GameList.Add(ExchangeManager.Get());

        m_Input = transform.FindChild("Input/Background").GetComponent<UIInput>();

        SetFont();
        GameUI.Get().SetPublicBg(transform.FindChild("BgPanel/PublicBgPanel"));

        m_SureBoxcollider = transform.FindChild("SureButton").GetComponent<BoxCollider>();
        
        m_Manager.Show(true);
    }
    void SetFont()
    {
        gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
    }
    public void Init()
    {
        // Both the label and the input text are cleared so that no earlier code stays visible.
        m_Input.label.text = string.Empty;
        m_Input.selected = true;
        m_Input.text = string.Empty;
    }
    void DealCloseButton()
    {
        m_Manager.Show(false);
    }
    void DealSureButton()
    {
        // Empty input only shows flow message 10238 and sends nothing; the confirm collider stays
        // enabled.
        if (string.IsNullOrEmpty(m_Input.text))
        {
            ScreenFlowWordMgr.Get().Add(10238);
            return;
        }
		
		ExchangeMsg msg = new ExchangeMsg();
		msg.m_SendContent = m_Input.text;
		msg.Send();
        // The confirm button stays disabled until the server's answer comes (ExchangeMsg.DealMsg).
        m_SureBoxcollider.enabled = false;
    }

}
