using UnityEngine;

/// <summary>
/// One part of a character model (the base or a skinned body part), named "skeleton/part" after
/// its bundle under model/. m_ModelType names the asset inside it: "characterbase" for a
/// skeleton, "rendererobject" for a skinned part (which also brings the names of the bones it
/// binds to), the model's own name for a simple model. Models are art: the asset asked for comes
/// back as a blank one of that kind: a skeleton with an Animation and no clips, a part with a
/// skinned renderer and no bones, a simple model with both; a bundle that ships (a prefab
/// description) gives its objects to the blank one.
/// </summary>
public class ECharModelElement
{
    /// <summary>
    /// An asset asked of the part's bundle.
    /// </summary>
    public class Request
    {
        public Object asset;

        public Request(Object asset)
        {
            this.asset = asset;
        }
    }

    // The blank assets live under an inactive object, out of the scene's way.
    static GameObject ms_AssetRoot;

    public CHAR_PART m_Type;
    public string m_Name;
    public string m_ModelType = string.Empty;
    public Request m_ObjectRequest;
    public Request m_BoneNameRequest;
    // Set when the part changes; building its instance (m_Model) clears it.
    public bool m_NeedRebuild = true;

    GameObject m_Instance;

    public ECharModelElement(CHAR_PART type, string name)
    {
        m_Type = type;
        m_Name = name;
    }

    /// <summary>
    /// The part's instance in the model, made by ECharModel from m_ObjectRequest.
    /// </summary>
    public GameObject m_Model
    {
        get { return m_Instance; }
        set
        {
            m_Instance = value;
            m_NeedRebuild = false;
        }
    }

    /// <summary>
    /// Asks the bundle for the part's assets (m_ModelType is known by now) and tells whether
    /// they are in.
    /// </summary>
    public bool IsLoadOK()
    {
        if (m_ObjectRequest == null)
        {
            m_ObjectRequest = new Request(CreateAsset());
        }
        if (m_ModelType == "rendererobject" && m_BoneNameRequest == null)
        {
            StringHolder boneNames = new StringHolder();
            boneNames.name = "bonenames";
            m_BoneNameRequest = new Request(boneNames);
        }
        return IsLoaded();
    }

    bool IsLoaded()
    {
        if (m_ObjectRequest == null || m_ObjectRequest.asset == null)
        {
            return false;
        }
        return m_ModelType != "rendererobject" || m_BoneNameRequest != null;
    }

    GameObject CreateAsset()
    {
        if (ms_AssetRoot == null)
        {
            ms_AssetRoot = new GameObject("ModelAssets");
            Object.DontDestroyOnLoad(ms_AssetRoot);
            ms_AssetRoot.SetActive(false);
        }
        // A model whose children the scripts find ships as a description of them, in its bundle
        // under model/; any other comes back blank.
        AssetBundle bundle = AssetBundle.CreateFromFile(Util.GetModelDataPath() + "model/" + m_Name.ToLower() + ".unity3d");
        GameObject asset = bundle == null ? new GameObject(m_ModelType) : bundle.mainAsset as GameObject;
        asset.transform.parent = ms_AssetRoot.transform;
        // A skeleton and a simple model move by their animations; a body part and a simple
        // model are drawn by a skinned renderer.
        if (m_ModelType != "rendererobject")
        {
            asset.AddComponent<Animation>();
        }
        if (m_ModelType != "characterbase")
        {
            SkinnedMeshRenderer renderer = asset.AddComponent<SkinnedMeshRenderer>();
            renderer.material = new Material(EShader.Get().Find("Diffuse"));
        }
        return asset;
    }

    /// <summary>
    /// A part not in yet whose bundle the server has in a version the client lacks: it is being
    /// downloaded (the version tables hold the bundles' md5 by file name).
    /// </summary>
    public bool IsServerDownload()
    {
        if (IsLoaded())
        {
            return false;
        }
        string[] path = m_Name.Split('/');
        string realName = path[path.Length - 1].ToLower();
        string serverVersion = ResManager.Get().m_ServerVersionTable.GetIniData(realName, "md5");
        if (serverVersion == null || serverVersion == string.Empty || serverVersion == "0")
        {
            return false;
        }
        return serverVersion != ResManager.Get().m_ClientVersionTable.GetIniData(realName, "md5");
    }

    public void ChangeModel(string name)
    {
        DestroyAssets();
        m_Name = name;
        m_NeedRebuild = true;
    }

    public void Destroy()
    {
        DestroyAssets();
        if (m_Instance != null)
        {
            Object.Destroy(m_Instance);
            m_Instance = null;
        }
    }

    void DestroyAssets()
    {
        if (m_ObjectRequest != null)
        {
            Object.Destroy(m_ObjectRequest.asset);
            m_ObjectRequest = null;
        }
        m_BoneNameRequest = null;
    }
}
