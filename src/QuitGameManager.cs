/*
 * Shows the quit-game board through the priority handling and resets the board on every show and
 * hide. QuitGame passes true to GameInput's quit call. Get creates and initialises the singleton
 * in one step.
 */
using UnityEngine;

public class QuitGameManager : UIBase
{
    public QuitGameBroad m_Broad;
    public QuitGameManager()
    {

    }

    public static QuitGameManager m_Manager = null;
    public static QuitGameManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new QuitGameManager();
            m_Manager.Init();
        }
        return m_Manager;
    }

    public override void Init()
    {

        m_Name = "QuitGameManager";
        m_SrcName = "QuitGameBroad";


    }
    public override void Show(bool isShow)
    {

        PrioritySet(isShow);
        m_isOpen = isShow;
        if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }
        if (m_Broad != null)
        {
            m_Broad.gameObject.SetActiveRecursively(isShow);
            // Runs on hide as well as show.
            m_Broad.Reset();
        }
    }

    public void QuitGame()
    {
        GameInput.Get().QuitGame(true);
    }

    public override void Clear()
    {
        base.Clear();
    }

}
