/*
 * Builds and keeps up a character's visible model from assets that load in the background. A
 * composite model is a skeleton base plus body, face, foot, hair and hand parts, whose skinned
 * meshes are rebound to the base's bones; a simple model is a single prefab. The constructors fill
 * in the part configuration and any weapon, wing or fabao attachment, then Init creates the loader
 * elements. Tick polls every frame: once everything reports loaded it calls Generate, which builds
 * the model and parents it under the owning EDrawObj, and then attachments are created on it. The
 * Change methods set m_NeedRebuild so that the next Tick regenerates.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

/// <summary>
/// Pairs a body part with its asset name, which Init prefixes with the skeleton folder.
/// </summary>
public class ElementConfig
{
    public CHAR_PART m_Type;
    public string m_Name;

    public ElementConfig(CHAR_PART type, string name)
    {
        m_Type = type;
        m_Name = name;
    }
}

public class ECharModel
{
    // 人物实体
    public GameObject m_Obj;
    public EDrawObj m_DrawObj;
    // 人物类名
    public string m_Name;
    // 碰撞器
    public Collider m_Collider;
    public GameObject m_Shadow;

    /// <summary>
    /// Part list for composite models only; it stays null for simple models, and Init reads it only
    /// in the composite branch.
    /// </summary>
    public ArrayList m_Configuration;
    public ArrayList m_Elements;
    /// <summary>
    /// Loader for the root prefab; Generate instantiates its asset into m_Obj.
    /// </summary>
    public ECharModelElement m_ECharModelBase;
    public Animation m_Anim;
    public Rigidbody m_Rigidbody;
    public MODEL_TYPE m_ModelType;
    public EWeapon m_Weapon;    // 武器
    public EWeapon m_Fabao;     // 法宝
    public EWeapon m_Wing;      // 翅膀
    /// <summary>
    /// Set by the first Generate and not cleared here, so the default placeholder is only shown
    /// before the first build.
    /// </summary>
    public bool m_bGenerated = false;
    /// <summary>
    /// Starts true so that the first Tick that finds everything loaded builds the model.
    /// </summary>
    public bool m_NeedRebuild = true;
    public float m_fSize = 1.0f;
    // 缩小碰撞器的大小
    public float m_fColliderSize = 1.5f;

    // 组合模型
    public ECharModel(EDrawObj drawObj, string modName, float modSize)
    {
        m_DrawObj = drawObj;
        m_Name = modName;
        m_fSize = modSize;

        // Maps the four known skeleton names to school and sex codes; any other name leaves both
        // at 0 and falls back to a simple model with no parts.
        int nSchool = 0;
        int nSex = 0;
        if (modName == SkeletonType.FemaleMaster)
        {
            nSchool = 2;
            nSex = 2;
        }
        else if (modName == SkeletonType.FemaleWarrior)
        {
            nSchool = 1;
            nSex = 2;
        }
        else if (modName == SkeletonType.MaleMaster)
        {
            nSchool = 2;
            nSex = 1;
        }
        else if (modName == SkeletonType.MaleWarrior)
        {
            nSchool = 1;
            nSex = 1;
        }

        if (nSchool > 0 && nSex > 0)
        {
            m_ModelType = MODEL_TYPE.COM_MODEL;

            m_Configuration = new ArrayList();
            // Default part names come from ObjOther.GetDefaultElement by part index; the face name
            // is built from the face mark and the skeleton name instead.
            m_Configuration.Add(new ElementConfig(CHAR_PART.PART_BODY, m_Name + "_"
                + ObjOther.GetDefaultElement(nSchool, nSex, 9)));
            m_Configuration.Add(new ElementConfig(CHAR_PART.PART_FACE, m_Name + "_" + ObjOther.m_sFaceMark + modName));
            m_Configuration.Add(new ElementConfig(CHAR_PART.PART_FOOT, m_Name + "_"
                + ObjOther.GetDefaultElement(nSchool, nSex, 10)));
            m_Configuration.Add(new ElementConfig(CHAR_PART.PART_HAIR, m_Name + "_"
                + ObjOther.GetDefaultElement(nSchool, nSex, 11)));
            m_Configuration.Add(new ElementConfig(CHAR_PART.PART_HAND, m_Name + "_"
                + ObjOther.GetDefaultElement(nSchool, nSex, 16)));
        }
        else
        {
            m_ModelType = MODEL_TYPE.SIM_MODEL;
        }

        Init();
    }

    // 简单模型
    public ECharModel(EDrawObj drawObj, string modName, float modSize, string weapon, string fabao)
    {
        m_DrawObj = drawObj;
        m_Name = modName;
        m_fSize = modSize;
        m_ModelType = MODEL_TYPE.SIM_MODEL;

        // Null, empty or "0" all mean no attachment.
        if (weapon != null && weapon != System.String.Empty && !weapon.Equals("0"))
        {
            // On simple models the weapon hangs from "shou_link" and the fabao from "houbei_link".
            m_Weapon = new EWeapon(weapon, "shou_link");
        }

        if (fabao != null && fabao != System.String.Empty && !fabao.Equals("0"))
        {
            m_Fabao = new EWeapon(fabao, "houbei_link");
        }

        Init();
    }

    // 组合模型
    public ECharModel(EDrawObj drawObj, 
        string skeleton, string face, 
        string weapon, string wing , 
        string hair, string body, 
        string hand, string foot,float modSize)
    {
        m_DrawObj = drawObj;
        m_Name = skeleton;
        m_ModelType = MODEL_TYPE.COM_MODEL;
        m_fSize = modSize;

        m_Configuration = new ArrayList();
        m_Configuration.Add(new ElementConfig(CHAR_PART.PART_BODY, skeleton + "_" + body));
        m_Configuration.Add(new ElementConfig(CHAR_PART.PART_FACE, skeleton + "_" + face));
        m_Configuration.Add(new ElementConfig(CHAR_PART.PART_FOOT, skeleton + "_" + foot));
        m_Configuration.Add(new ElementConfig(CHAR_PART.PART_HAIR, skeleton + "_" + hair));
        m_Configuration.Add(new ElementConfig(CHAR_PART.PART_HAND, skeleton + "_" + hand));

        if (weapon != null && weapon != System.String.Empty && !weapon.Equals("0"))
        {
            // On composite models the weapon uses "houbei_link" and the wing "cb_link".
            m_Weapon = new EWeapon(weapon, "houbei_link");
        }
        if (wing != null && wing != System.String.Empty && !wing.Equals("0"))
        {
            m_Wing = new EWeapon(wing, "cb_link");
        }

        Init();
    }

    public void Init()
    {
        m_Elements = new ArrayList();

        if (m_ModelType == MODEL_TYPE.COM_MODEL)
        {
            // Asset paths are folder/name. For skeleton S the base is "S/S_characterbase", and a
            // part configured as "S_b1" loads "S/S_b1".
            m_ECharModelBase = new ECharModelElement(CHAR_PART.PART_BASE, m_Name + "/" + m_Name + "_characterbase");
            m_ECharModelBase.m_ModelType = "characterbase";


            foreach (ElementConfig config in m_Configuration)
            {
                ECharModelElement modelElement = new ECharModelElement(config.m_Type, m_Name + "/" + config.m_Name);
                modelElement.m_ModelType = "rendererobject";
                
                m_Elements.Add(modelElement);
            }
        }
        else if (m_ModelType == MODEL_TYPE.SIM_MODEL)
        {
            // A simple model loads "S/S" and has no part elements, so the part loops elsewhere do
            // nothing.
            m_ECharModelBase = new ECharModelElement(CHAR_PART.PART_BASE, m_Name + "/" + m_Name);
            m_ECharModelBase.m_ModelType = m_Name;
        }
    }

    public void Tick()
    {
        // Generate is tried only once the base and every part have loaded; a false result would
        // keep the flag set for another attempt.
        if (m_NeedRebuild)
        {
            if (this.IsLoadOK())
            {
                if (this.Generate())
                {
                    m_NeedRebuild = false;
                }
                else
                {
                    m_NeedRebuild = true;
                }
            }


            // Before the first build, any element still downloading from the server makes the
            // owner show its default model.
            if (!this.m_bGenerated)
            {
                if (this.m_ECharModelBase.IsServerDownload())
                {
                    m_DrawObj.ShowDefaultModel(true);
                }

                foreach (ECharModelElement e in this.m_Elements)
                {
                    if (e.IsServerDownload())
                    {
                        m_DrawObj.ShowDefaultModel(true);
                    }
                }
            }
        }

        // Attachments wait until the body is built, because they are created on m_Obj. Each one is
        // created once its own asset has loaded and its own rebuild flag is set.
        if (!m_NeedRebuild)
        {
            if (m_Weapon != null)
            {
                if (m_Weapon.m_NeedRebuild)
                {
                    if (m_Weapon.IsLoadOK())
                    {
                        m_Weapon.Create(m_Obj);
                    }
                }
            }

            if (m_Wing != null)
            {
                if (m_Wing.m_NeedRebuild)
                {
                    if (m_Wing.IsLoadOK())
                    {
                        m_Wing.Create(m_Obj);
                    }
                }
            }

            if (m_Fabao != null)
            {
                if (m_Fabao.m_NeedRebuild)
                {
                    if (m_Fabao.IsLoadOK())
                    {
                       m_Fabao.Create(m_Obj);
                    }
                }
            }
        }
    }

    public bool IsLoadOK()
    {
        // 判断基础模型和各部件是否都已加载完成
        if (!m_ECharModelBase.IsLoadOK())
        {
            return false;
        }

        // A simple model has no elements, so only its base is checked.
        foreach (ECharModelElement e in m_Elements)
        {
            if (!e.IsLoadOK())
            {
                return false;
            }
        }

        return true;
    }

    public bool Generate()
    {
        if (null == m_Obj)
        {
            // The first build instantiates the base prefab; later rebuilds reuse it.
            m_Obj = UnityEngine.Object.Instantiate(m_ECharModelBase.m_ObjectRequest.asset) as GameObject;

            if (m_ModelType == MODEL_TYPE.SIM_MODEL && m_DrawObj != null && m_DrawObj.m_MObj != null)
            {
                Renderer renderer = m_Obj.GetComponentInChildren<Renderer>();
                if (renderer != null)
                {
                    // Simple models that belong to a game object get a fixed render queue; those
                    // with the "NPC" shader also get a white color and a mid-gray color
                    // adjustment.
                    renderer.material.renderQueue = 2461;
                }
                if (renderer != null && renderer.material.shader.name.Equals("NPC"))
                {
                    renderer.material.SetColor("_Color", Color.white);
                    renderer.material.SetColor("_ColorAdjust", new Color(0.5f, 0.5f, 0.5f, 0.5f));
                    renderer.material.renderQueue = 2461;
                }
            }

            m_Anim = m_Obj.GetComponent<Animation>();
        }
        else
        {
            // On a rebuild the model is detached and reset to the origin at model scale before new
            // parts are bound, then reattached below.
            m_Obj.transform.position = Vector3.zero;
            m_Obj.transform.eulerAngles = Vector3.zero;
            if (m_fSize > 0)
            {
                m_Obj.transform.localScale = new Vector3(m_fSize, m_fSize, m_fSize);
            }
            m_Obj.transform.parent = null;
        }

        // Bone lookup table: every transform under the base, gathered once before any parts are
        // added.
        Transform[] trans = m_Obj.GetComponentsInChildren<Transform>();
        foreach (ECharModelElement e in m_Elements)
        {
            // Only parts flagged for rebuild are replaced; unchanged parts keep their instance.
            if (!e.m_NeedRebuild)
            {
                continue;
            }

            List<Transform> lstBones = new List<Transform>();

            if (null != e.m_Model)
            {
                GameObject.Destroy(e.m_Model);
            }

            e.m_Model = UnityEngine.Object.Instantiate(e.m_ObjectRequest.asset) as GameObject;
            e.m_Model.transform.parent = m_Obj.transform;
            e.m_Model.layer = GameMain.m_sGameMain.m_LayerDic["Player"];

            SkinnedMeshRenderer mesh = e.m_Model.renderer as SkinnedMeshRenderer;
            mesh.material.SetColor("_Color", new Color(1, 1, 1, 0.5f));
            mesh.material.renderQueue = 2460;

            // The part's bone names are matched in order against the base transforms by exact
            // name. The first match wins and a name with no match is skipped, so the bones array
            // can be shorter than the list.
            StringHolder boneName = e.m_BoneNameRequest.asset as StringHolder;

            foreach(string BoneName in boneName.content)
            {
                foreach (Transform tran in trans)
                {
                    if (tran.name != BoneName)
                    {
                        continue;
                    }

                    lstBones.Add(tran);
                    break;
                }
            }

            mesh.bones = lstBones.ToArray();
        }

        // The model takes the owner's position and rotation, then becomes its child so that it
        // moves with it.
        m_Obj.transform.position = m_DrawObj.m_Obj.transform.position;
        m_Obj.transform.eulerAngles = m_DrawObj.m_Obj.transform.eulerAngles;
        m_Obj.transform.parent = m_DrawObj.m_Obj.transform;
        if (m_fSize > 0)
        {
            m_Obj.transform.localScale = new Vector3(m_fSize, m_fSize, m_fSize);
        }

        CreateCollider();
        if (m_Collider != null)
        {
            m_Collider.gameObject.layer = GameMain.m_sGameMain.m_LayerDic["Player"];
        }

        // Width is the collider's x extent, or -10000 when no collider was found.
        m_DrawObj.m_fWidth = GetModelWidth();
        
        // If the owner is inactive, the newly parented objects are deactivated too.
        if (!m_DrawObj.m_Obj.active)
        {
            m_DrawObj.m_Obj.SetActiveRecursively(false);
        }
        
        InitCamera();

        // Hides the placeholder now that the real model exists.
        m_DrawObj.ShowDefaultModel(false);
        m_bGenerated = true;

        return true;
    }

    /// <summary>
    /// Returns the collider's vertical extent, or -10000 without a collider; the collider is
    /// enabled only while its bounds are read and is left disabled.
    /// </summary>
    private float GetModelHeight()
    {
        if (m_Collider == null)
        {
            return -10000;
        }
        m_Collider.enabled = true;
        float height = m_Collider.bounds.max.y - m_Collider.bounds.min.y;
        m_Collider.enabled = false;
        return height;
    }

    private float GetModelWidth()
    {
        if (m_Collider == null)
        {
            return -10000;
        }
        m_Collider.enabled = true;
        float width = m_Collider.bounds.max.x - m_Collider.bounds.min.x;
        m_Collider.enabled = false;
        return width;
    }

    /// <summary>
    /// Only for the player's own character: points the camera's depth-of-field focus at the
    /// collider's transform.
    /// </summary>
    private void InitCamera()
    {
        if (m_DrawObj != null && m_DrawObj.m_MObj != null
            && m_DrawObj.m_MObj.GetObjType() == OBJ_TYPE.OBJ_TYPE_ME && Camera.mainCamera != null)
        {
                HeightDepthOfField hdof = Camera.mainCamera.GetComponent<HeightDepthOfField>();
                if (hdof != null && m_Collider != null)
                {
                    hdof.objectFocus = m_Collider.transform;
                }
        }
    }

    /// <summary>
    /// Applies a shader by name. When Shader.Find fails, it builds a new material from EShader's
    /// lookup and carries the main texture over.
    /// </summary>
    private void GetShader(Renderer renderer, string name)
    {
        if (renderer == null)
        {
            return;
        }

        Shader shader = Shader.Find(name);
        if (shader == null)
        {
            Texture mainTexture = renderer.material.mainTexture;
            renderer.material = new Material(EShader.Get().Find(name));
            renderer.material.SetTexture("_MainTex", mainTexture);
        }
        else
        {
            renderer.material.shader = shader;
        }
    }

    /// <summary>
    /// Replaces the first part of the given type whose current path differs from "S/name"; a part
    /// that already matches is left alone and nothing is flagged.
    /// </summary>
    public void ChangeElement(CHAR_PART type, string name)
    {
        foreach (ECharModelElement element in m_Elements)
        {
            if (element.m_Type == type && !element.m_Name.Equals(m_Name + "/" + name))
            {
                element.ChangeModel(m_Name + "/" + name);
                m_NeedRebuild = true;

                break;
            }
        }
    }

    /// <summary>
    /// Empty or "0" removes the weapon; the same name returns early without flagging a rebuild.
    /// </summary>
    public void ChangeWeapon(string name)
    {
        if (name == string.Empty || name == "0")
        {
            if (m_Weapon != null)
            {
                m_Weapon.Destroy();
                m_Weapon = null;
            }
        }
        else
        {
            if (m_Weapon != null)
            {
                if (m_Weapon.m_Name != name)
                {
                    m_Weapon.ChangeModel(name);
                }
                else
                {
                    return;
                }
            }
            else
            {
                // A new weapon's attach point depends on the owner: the own player and other
                // players use "houbei_link", soldiers use "shou_link". Other owner types, or no
                // owner, leave m_Weapon null, though m_NeedRebuild is still set.
                if (m_DrawObj != null && m_DrawObj.m_MObj != null)
                {
                    if (m_DrawObj.m_MObj.GetObjType() == OBJ_TYPE.OBJ_TYPE_ME || m_DrawObj.m_MObj.GetObjType() == OBJ_TYPE.OBJ_TYPE_OTHER)
                    {
                        m_Weapon = new EWeapon(name, "houbei_link");
                    }
                    else if(m_DrawObj.m_MObj.GetObjType() == OBJ_TYPE.OBJ_TYPE_SOLDIERs)
                    {
                        m_Weapon = new EWeapon(name, "shou_link");
                    }
                }
            }

            // Flagging the model makes the next Tick rerun Generate once everything is loaded,
            // which resets m_Obj and parents it again.
            m_NeedRebuild = true;
        }
    }

    public void ChangeWing(string name)
    {
        if (name == string.Empty || name == "0")
        {
            if (m_Wing != null)
            {
                m_Wing.Destroy();
                m_Wing = null;
            }
        }
        else
        {
            if (m_Wing != null)
            {
                if (m_Wing.m_Name != name)
                {
                    m_Wing.ChangeModel(name);
                }
                else
                {
                    return;
                }
            }
            else
            {
                // Unlike ChangeFabao, a wing is created only when an owner exists.
                if (m_DrawObj != null && m_DrawObj.m_MObj != null)
                {
                    m_Wing = new EWeapon(name, "cb_link");
                }
            }

            m_NeedRebuild = true;
        }
    }

    public void ChangeFabao(string name)
    {
        if (name == string.Empty || name == "0")
        {
            if (m_Fabao != null)
            {
                m_Fabao.Destroy();
                m_Fabao = null;
            }
        }
        else
        {
            if (m_Fabao != null)
            {
                if (m_Fabao.m_Name != name)
                {
                    m_Fabao.ChangeModel(name);
                }
                else
                {
                    return;
                }
            }
            else
            {
                // A fabao always uses "houbei_link", whatever the owner type.
                m_Fabao = new EWeapon(name, "houbei_link");
            }

            m_NeedRebuild = true;
        }
    }

    /// <summary>
    /// Returns the full path "S/name" of the first part of this type, or empty when there is none;
    /// always empty for simple models.
    /// </summary>
    public string GetElementName(CHAR_PART type)
    {
        foreach (ECharModelElement element in m_Elements)
        {
            if (element.m_Type == type)
            {
                return element.m_Name;
            }
        }

        return string.Empty;
    }

    /// <summary>
    /// Only stored here; the new scale takes effect on the next Generate.
    /// </summary>
    public void SetSize(float size)
    {
        m_fSize = size;
    }

    public void Destroy()
    {
        m_ECharModelBase.Destroy();

        foreach (ECharModelElement element in m_Elements)
        {
            element.Destroy();
        }
        m_Elements.Clear();

        if (m_Weapon != null)
        {
            m_Weapon.Destroy();
            m_Weapon = null;
        }
        if (m_Wing != null)
        {
            m_Wing.Destroy();
            m_Wing = null;
        }
        if (m_Fabao != null)
        {
            m_Fabao.Destroy();
            m_Fabao = null;
        }

        if (null != m_Obj)
        {
            // Detached first because GameObject.Destroy takes effect at the end of the frame, so
            // this removes it from the owner's children at once.
            m_Obj.transform.parent = null;
            GameObject.Destroy(m_Obj);
        }
    }

    /// <summary>
    /// Does nothing before the model is built or when there is no Animation. A null action plays
    /// the default clip, and a clip name the Animation lacks is ignored.
    /// </summary>
    public void PlayAnimation(EAction act)
    {
        if (null == m_Obj)
        {
            return;
        }
        if (null == m_Anim)
        {
            return;
        }

        if (act == null)
        {
            m_Anim.Play();
            return;
        }
        if (m_Anim.GetClip(act.m_ActionIDS) == null)
        {
            return;
        }

        // Only "jc_shou_ji" has its wrap mode set from m_ActMode: 0 plays once, 1 loops, and other
        // values keep the current mode.
        if (act.m_ActionIDS == "jc_shou_ji")
        {
            if (act.m_ActMode == 0)
            {
                foreach (AnimationState state in m_Anim)
                {
                    if (state.name == act.m_ActionIDS)
                    {
                        state.wrapMode = WrapMode.Once;
                    }
                }
            }
            else if (act.m_ActMode == 1)
            {
                foreach (AnimationState state in m_Anim)
                {
                    if (state.name == act.m_ActionIDS)
                    {
                        state.wrapMode = WrapMode.Loop;
                    }
                }
            }
        }

        // m_ActType picks the call: 0 plays at once, first rewinding and stopping everything if
        // m_bRewind is set; 1 cross-fades over 0.2 s; 2 queues; 3 cross-fades queued. Other values
        // do nothing.
        switch (act.m_ActType)
        {
            case 0:
                {
                    if (act.m_bRewind)
                    {
                        if (m_Anim.IsPlaying(act.m_ActionIDS))
                        {
                            m_Anim.Rewind(act.m_ActionIDS);
                        }
                        m_Anim.Stop();
                    }
                    m_Anim.Play(act.m_ActionIDS, PlayMode.StopSameLayer);
                }
                break;
            case 1:
                {
                    m_Anim.CrossFade(act.m_ActionIDS, 0.2F);
                }
                break;
            case 2:
                {
                    m_Anim.PlayQueued(act.m_ActionIDS);
                }
                break;
            case 3:
                {
                    m_Anim.CrossFadeQueued(act.m_ActionIDS);
                }
                break;
        }
    }

    public void CreateCollider()
    {
        if (m_Obj == null)
        {
            return;
        }

        // A collider on the root is reused and disabled, and the owner's height becomes its extent
        // plus 0.5.
        m_Collider = m_Obj.GetComponent<Collider>();

        if (m_Collider != null)
        {
            m_Collider.enabled = false;
            m_DrawObj.m_fHeight = GetModelHeight() + 0.5f;
            return;
        }
        else
        {
            // Otherwise the first "Bip001" or "Bip002" transform gets the collider; a collider
            // already on it is reused without changing the height.
            Transform[] trans = m_Obj.GetComponentsInChildren<Transform>();
            foreach (Transform tran in trans)
            {
                if (tran.name.Equals("Bip001") || tran.name.Equals("Bip002"))
                {
                    Collider co = tran.gameObject.GetComponent<Collider>();
                    if (null != co)
                    {
                        m_Collider = co;
                        m_Collider.enabled = false;

                        return;
                    }

                    // A new box is scaled by m_fColliderSize. Height = min(4, extent + size), with
                    // size 0 treated as 1: extent 1.8 at size 1 gives 2.8, extent 3.5 gives 4.
                    m_Collider = tran.gameObject.AddComponent<BoxCollider>();
                    (m_Collider as BoxCollider).size *= m_fColliderSize;
                    m_Collider.enabled = false;

                    float size = m_fSize;
                    if (size == 0)
                    {
                        size = 1;
                    }

                    m_DrawObj.m_fHeight = Mathf.Min(4.0f, GetModelHeight() + size);

                    return;
                }
            }

        }

        // If neither path finds a collider, m_Collider stays null.
        return;
    }

    public void CreateRigidbody()
    {
        if (m_Obj == null)
        {
            return;
        }

        Rigidbody r = m_Obj.GetComponent<Rigidbody>();
        if (null != r)
        {
            m_Rigidbody = r;
            return;
        }

        // Adds a rigidbody only when none exists. X and Z rotation are frozen so physics can turn
        // it only about the vertical axis, with no angular drag.
        m_Rigidbody = m_Obj.AddComponent<Rigidbody>();

        if (null != m_Rigidbody)
        {
            m_Rigidbody.constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ ;
            m_Rigidbody.angularDrag = 0.0f;
        }
    }

    public void SetPosition(Vector3 pos)
    {
        // Does nothing before Generate has created m_Obj.
        if (null != m_Obj)
        {
            m_Obj.transform.position = pos;
        }
    }
}
