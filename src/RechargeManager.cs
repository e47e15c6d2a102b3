/*
 * Drives the recharge screen through a lazily created singleton UI manager. When the screen is
 * shown, some login types hand off to a platform SDK purchase flow and return early, so the
 * in-game board is neither loaded nor toggled. Other types request the board asset once through
 * EUI and toggle it once it exists. Separately, LoadAni starts an asset-bundle load whose tick
 * callback builds a hidden template object once. AddRechargeAniObj clones that template under a
 * given parent, and GetRechargeAniAtlas reads an atlas from it, so both return null until that
 * load has completed.
 */
using System;

public class RechargeManager : UIBase
{
    private static RechargeManager m_Manager;

    public RechargeBroad m_RechargeBroad;

    public string m_PPID;

    public double m_BuyPrice;

    public string m_SellInfo;

    public int m_GetGold;

    public string m_productId;

    private FileLoader m_File;

    private UnityEngine.GameObject m_AniObjPrefab;

    private UnityEngine.Transform m_Parent;

    private string m_ParentPath = Util.GetUIDirectoryName();

    /// <summary>
    /// Creates and initialises the instance on the first call; every later call returns that same
    /// object.
    /// </summary>
    public static RechargeManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new RechargeManager();
            m_Manager.Init();
        }
        return m_Manager;
    }

    public override void Init()
    {
        m_Name = "RechargeManager";
        m_SrcName = "RechargeBroad";
    }

    public override void Show(bool isShow)
    {
        if (isShow)
        {
            RechargeLogMsg logmsg = new RechargeLogMsg();
            // For the SDK login types below, showing returns before m_isOpen is updated, so the
            // board's load and visibility are untouched; hiding always falls through to the board
            // path.
            switch (LoginData.m_LoginType)
            {
                case Login_Type.IOS__91:
                    logmsg.Send();
                    Connect91.EnterVirtualShop();
                    return;
                case Login_Type.ias__qy:
				case Login_Type.iasqytw:
                    logmsg.Send();
                    GamePluginBonjour.pushAppStorePurchaseControllerWithGameKey();
                    return;
				// This case returns without sending the RechargeLogMsg that the other SDK cases
				// send first.
				case Login_Type.a_sqytw:
                    string CustomInfo = "";
                    YeapGameSdk.rechargeSDK(LoginManager.m_Manager.loginData.password, CustomInfo);
                    return;
                case Login_Type.agsqytw:
                {
                    logmsg.Send();
                    // Builds a JSON object by string concatenation; with serverid 12 and password
                    // "abc" the result is {"serverNo":"12","userId":"abc"}.
                    string CustomInfo1 = "{\"serverNo\":\"" + LoginManager.Get().loginData.m_sSelect.serverid.ToString() + "\",\"userId\":\"" + LoginManager.Get().loginData.password + "\"}";
                    GWGooglePlaySdk.rechargeSDK(LoginManager.Get().loginData.password, CustomInfo1);
                    return;
                }
            }
        }
        m_isOpen = isShow;
        // m_is_SendLoad makes the board asset be requested from EUI only once; until it arrives
        // m_RechargeBroad stays null and the visibility step below is skipped.
        if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }
        if (m_RechargeBroad != null)
        {
            m_RechargeBroad.gameObject.SetActiveRecursively(isShow);
            if (isShow)
            { 
                m_RechargeBroad.ShowScene();
            }
        }
    }
    
    public void LoadAni()
    {
        //动画加载
        m_File = FileLoader.GetLoader();
        // The bundle path is the UI directory plus the lowercased name "rechargeani"; the loader
        // polls TickLoad until it returns true.
        m_File.Set(m_ParentPath + "RechargeAni".ToLower(),
                   FileType.FILE_BUNDLE, TickLoad);
        m_File.Load(ResManager.Get().LoadDirect(m_File, eResPosType.CLIENT));
    }

    public UnityEngine.GameObject AddRechargeAniObj(UnityEngine.Transform parent,bool isShowShouChong = true,bool isShowanimation = true)
    {
        // An existing child named RechargeAniObj is reused, so repeated calls on one parent yield
        // a single instance; the name matches the one TickLoad gives the template, which the clone
        // copies below.
        if(parent != null&& parent.FindChild("RechargeAniObj") != null)
        {
            return parent.FindChild("RechargeAniObj").gameObject;
        }
        // Returns null when the template has not been built yet or no parent is given.
        if (m_AniObjPrefab != null && parent != null)
        {
            // m_Parent is overwritten with the latest parent on each new clone.
            m_Parent = parent;
            UnityEngine.GameObject aniObj = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(m_AniObjPrefab);
            aniObj.transform.name = m_AniObjPrefab.transform.name;
            aniObj.transform.parent = m_Parent;
            aniObj.transform.localPosition = new UnityEngine.Vector3(0, 0, -3);
            aniObj.transform.localScale = UnityEngine.Vector3.one;
            if (!isShowanimation)
            {
                // The children are destroyed on the clone only, so the returned object lacks them
                // while the template keeps them for later calls.
                UnityEngine.Object.DestroyImmediate(aniObj.transform.FindChild("RechargeAni").gameObject);
            }
            if(!isShowShouChong && aniObj.transform.FindChild("shouchong") != null)
            {
                UnityEngine.Object.DestroyImmediate(aniObj.transform.FindChild("shouchong").gameObject);
            }
            return aniObj;
        }
        return null;
    }

    /// <summary>
    /// Returns false while the bundle is still loading, so the loader keeps polling, and true once
    /// it is done or when no load is pending. The main asset is instantiated as the template only
    /// the first time, so a second successful load does not replace it.
    /// </summary>
    private bool TickLoad()
    {
        if (m_File == null)
        {
            return true;
        }
        if (!m_File.IsLoadOK())
        {
            return false;
        }
        if (m_AniObjPrefab == null)
        {
            //只加载一次
            m_AniObjPrefab = UnityEngine.Object.Instantiate(m_File.GetFile().GetBundle().mainAsset) as UnityEngine.GameObject;
            m_AniObjPrefab.transform.localScale = UnityEngine.Vector3.one;
            m_AniObjPrefab.name = "RechargeAniObj";
            m_AniObjPrefab.transform.localPosition = new UnityEngine.Vector3(0, 0, 0);
            //先隐藏动画 方便使用
            if (m_Parent == null)
            {
                // The template is parked under the UI anchor at zero scale and deactivated so it
                // never shows; this happens only when m_Parent is still unset.
                m_Parent = UnityEngine.GameObject.Find("UIRoot/Camera/Anchor").transform;
                m_AniObjPrefab.transform.parent = m_Parent;
                m_AniObjPrefab.transform.localScale = UnityEngine.Vector3.zero;
                m_AniObjPrefab.SetActiveRecursively(false);
            }
        }

        if (m_File != null)
        {
            // Releasing and nulling the loader lets a later LoadAni start from a fresh loader.
            m_File.ClearImmediately(false);
            m_File = null;
        }
        return true;
    }

    /// <summary>
    /// Reads the atlas from the UISprite on the template's RechargeAni child; returns null if the
    /// template, the child or the component is missing.
    /// </summary>
    public UIAtlas GetRechargeAniAtlas()
    {
        if (m_AniObjPrefab != null)
        {
            UnityEngine.Transform spriteTransform =  m_AniObjPrefab.transform.FindChild("RechargeAni");
            if (spriteTransform != null)
            {
                if(spriteTransform.GetComponent<UISprite>() != null)
                {
                    return spriteTransform.GetComponent<UISprite>().atlas;
                }
            }
        }
        return null;
    }
    public override void Clear()
    {
        base.Clear();
    }
}
