using UnityEngine;

/// <summary>
/// Loads a board: the bundle ui/&lt;name&gt; through a FileLoader, its prefab instantiated under
/// UIRoot/Camera/Anchor. The board's Awake links it to its manager; then the callback runs and,
/// when asked, the board itself is shown or hidden (its panels as the callback left them), before
/// its Start (which some boards end by showing themselves through their manager).
/// </summary>
public class EUI
{
    static EUI m_Instance;

    public static EUI Get()
    {
        if (m_Instance == null)
        {
            m_Instance = new EUI();
        }
        return m_Instance;
    }

    public void Load(string srcName)
    {
        new Section(srcName, null, true, false).Load();
    }

    public void Load(string srcName, EUISectionFunc func)
    {
        new Section(srcName, func, true, false).Load();
    }

    public void Load(string srcName, EUISectionFunc func, bool isShow)
    {
        new Section(srcName, func, isShow, true).Load();
    }

    /// <summary>
    /// One board on its way in.
    /// </summary>
    class Section
    {
        string m_SrcName;
        EUISectionFunc m_Func;
        bool m_IsShow;
        bool m_ApplyShow;
        FileLoader m_File;
        GameObject m_Board;

        public Section(string srcName, EUISectionFunc func, bool isShow, bool applyShow)
        {
            m_SrcName = srcName;
            m_Func = func;
            m_IsShow = isShow;
            m_ApplyShow = applyShow;
        }

        public void Load()
        {
            m_File = FileLoader.GetLoader();
            m_File.Set(Util.GetUIDirectoryName() + m_SrcName.ToLower(), FileType.FILE_BUNDLE, TickLoad);
            m_File.Load(ResManager.Get().LoadDirect(m_File, eResPosType.CLIENT));
        }

        bool TickLoad()
        {
            if (!m_File.IsLoadOK())
            {
                return false;
            }
            AssetBundle bundle = m_File.GetFile().GetBundle();
            GameObject prefab = bundle == null ? null : bundle.mainAsset as GameObject;
            if (prefab == null)
            {
                Debug.LogError("EUI: no board in ui/" + m_SrcName.ToLower());
            }
            else
            {
                m_Board = Object.Instantiate(prefab) as GameObject;
                m_Board.transform.parent = GameUI.Get().GetAnchor().transform;
                m_Board.transform.localPosition = prefab.transform.localPosition;
                m_Board.transform.localRotation = prefab.transform.localRotation;
                m_Board.transform.localScale = prefab.transform.localScale;
                if (m_Func != null)
                {
                    m_Func(m_IsShow);
                }
                if (m_ApplyShow)
                {
                    m_Board.SetActive(m_IsShow);
                }
            }
            m_File.ClearImmediately(false);
            return true;
        }
    }
}
