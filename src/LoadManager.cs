/*
 * Shows or hides the loading board, and sets up its names and the scene lighting in Init.
 */
using UnityEngine;

public class LoadManager : UIBase
{
    #region 固定成员
    private static LoadManager m_Manager = null;
    public LoadBroad m_loadBroad;
    #endregion

    #region 固定方法
    public static LoadManager Get()
    {
        if (null == m_Manager)
        {
            m_Manager = new LoadManager();
        }
        return m_Manager;
    }

    public override void Init()
	{
		// Init also sets the scene's ambient light to white.
		RenderSettings.ambientLight = Color.white;
        m_Name = "LoadManager";
        m_SrcName = "LoadBroad";
    }
    public override void Show(bool isShow)
    {
        if (m_loadBroad != null)
        {
            m_loadBroad.gameObject.SetActiveRecursively(isShow);
        }
    }
    #endregion
}
