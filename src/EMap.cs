using UnityEngine;

/// <summary>
/// The level of a scene, loaded in the background; the old level's objects go when it is in.
/// </summary>
public class EMap
{
    AsyncOperation m_Loader;

    public void Load(string levelName)
    {
        m_Loader = Application.LoadLevelAsync(levelName);
    }

    public bool IsLoadOK()
    {
        return m_Loader != null && m_Loader.isDone;
    }

    /// <summary>
    /// How far the level has loaded, 0..1 (0 before any level is asked for).
    /// </summary>
    public float LoadPercent()
    {
        if (m_Loader == null)
        {
            return 0f;
        }
        return m_Loader.progress;
    }
}
