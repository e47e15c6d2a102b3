/*
 * Singleton that, once its board reference is set from outside, toggles that board and sets its
 * text for the given type; while the reference is null, ShowByType does nothing.
 */
using UnityEngine;


public class ObbTishiManager : UIBase
{

    public ObbTishiBoard m_Board = null;

    static ObbTishiManager m_Mgr = null;

    public ObbTishiManager() { }
    public static ObbTishiManager Get()
    {

        if (m_Mgr == null)
        {
            m_Mgr = new ObbTishiManager();
        }
        return m_Mgr;
    }

    public void ShowByType(bool isShow, ObbTishiBoard.eTYPE type)
    {

        if (m_Board != null)
        {

            m_Board.gameObject.SetActiveRecursively(isShow);

            m_Board.SetTishiText(type);
        }


    }

}
