/// <summary>
/// The scene the engine shows: its level (m_Map) is loaded by name when the game enters it.
/// </summary>
public class EScene
{
    public EMap m_Map = new EMap();

    public void SetEnterScene(string sceneName)
    {
        m_Map.Load(sceneName);
    }

    /// <summary>
    /// True once the level asked for last has loaded; its navigation mesh is then in, and the
    /// path finder can search it.
    /// </summary>
    public bool LoadOK()
    {
        if (!m_Map.IsLoadOK())
        {
            return false;
        }
        PathFind.Get().SetCanUse();
        return true;
    }
}
