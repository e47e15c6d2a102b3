/*
 * Prompt board that registers with ObbTishiManager on wake, sets its confirm label on start, picks
 * its message from eTYPE in SetTishiText, and quits through CheckObb when Ok runs.
 */
using UnityEngine;

public class ObbTishiBoard : MonoBehaviour
{

    public UILabel m_lblQueDing;
    public UILabel m_lblTishi;

    // Use this for initialization
    void Awake()
    {
        ObbTishiManager.Get().m_Board = this;
    }

    void Start()
    {
        m_lblQueDing.text = StringsinCode.str52;
    }

    void Ok()
    {
        CheckObb.QuitGame();
    }

    public void SetTishiText(eTYPE mType)
    {
        // If the label is null, or mType matches no case, the text stays unchanged.
        if(m_lblTishi != null)
        {
            switch(mType)
            {
                case eTYPE.LoadObbOk:
                    m_lblTishi.text = StringsinCode.str51;
                    break;
                case eTYPE.NetworkDisable:
                    m_lblTishi.text = StringsinCode.str53;
                    break;
            }
        }
    }
	
	public enum eTYPE
	{
	    LoadObbOk = 0,
	    NetworkDisable = 1,
	}
}
