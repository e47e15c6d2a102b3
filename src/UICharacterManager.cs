/*
 * Renders one 3D preview at a time into a shared texture for UI panels: a static model, the player
 * or another player's character, a general, an NPC, or up to three ranked characters. Every create
 * call first destroys whatever the previous call built, places the new object relative to an
 * off-screen orthographic camera, and queues LoadCommond callbacks. These callbacks poll until the
 * asynchronously built model exists, then adjust its render queue or shaders. All public getters
 * return the same material, created once in init, so the texture shows only whatever the most
 * recent create call built.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class UICharacterManager
{
	#region 排行榜 阵容

	/// <summary>
	/// Offsets from the camera position for the ranking line-up, indexed by list position; three
	/// entries, so getAthleticsHonour rejects lists longer than three. For example, the second
	/// entry sits at camera + (-1.8, -1, 0).
	/// </summary>
	UnityEngine.Vector3[] athleticsOffsets = new UnityEngine.Vector3[]{
		new Vector3(0f,-0.25f,0f),
		new Vector3(-1.8f,-1f,0f),
		new Vector3(2.0f,-1.3f,0f)};
	/// <summary>
	/// Non-null only while a ranking line-up is shown; each create path and Clear destroys it
	/// first.
	/// </summary>
	Athletics athletics = null;
	/// <summary>
	/// The static model built by createWeapon; it stays null after DestroyWeapon or any other
	/// create call.
	/// </summary>
	EWeapon weapon = null;
	/// <summary>
	/// Owns the ObjOther characters of one ranking line-up so they can be destroyed together.
	/// </summary>
	internal class Athletics
	{
		public List<ObjOther> otherList = new List<ObjOther>();

		public Athletics()
		{
		}
		/// <summary>
		/// Destroys every character in the list, but leaves the list entries in place.
		/// </summary>
		public void Destroy()
		{
			foreach(ObjOther o in otherList)
			{
				o.Destroy();
			}
		}
	}
	#endregion

	#region 武器
	
	/// <summary>
	/// Set when createWeapon queues a load and cleared by _createWeapon once the model is built, or
	/// once it finds the model already destroyed.
	/// </summary>
	public bool loadingWeapon = false;
	ObjMonster  objNPC = null;//npc
	ObjOther   objMe = null;
	ObjSoldiers objGeneral =null;
	/// <summary>
	/// GUID of the character last built by createMe or createOther; createMe compares against it to
	/// choose an in-place refresh over a rebuild.
	/// </summary>
	long   id = 0;
	/// <summary>
	/// General id of the current objGeneral; createGeneral(int) resets it to 0 so the next
	/// DataGeneral call always rebuilds.
	/// </summary>
	long generalid=0;
	/// <summary>
	/// Pending weapon-load command; createWeapon removes it from CommondManager before queuing a
	/// new one, so a stale poll cannot build an old model.
	/// </summary>
	LoadCommond m_LoadCMD = null;
	DataGeneral m_data=null;
	//获取武器到材质
	
	static UICharacterManager instance = null;
	
	/// <summary>
	/// Off-screen orthographic camera whose output goes into renderTexture.
	/// </summary>
	UnityEngine.Camera camera;
	UnityEngine.RenderTexture renderTexture;
	UnityEngine.Material material;
	
	/// <summary>
	/// Lazily builds the single instance and runs init on first use, so the camera and texture
	/// exist before any create call.
	/// </summary>
	public static UICharacterManager Get()
	{
		if(instance == null)
		{
			instance = new UICharacterManager();
			instance.init();
		}
		return instance;
	}

	/// <summary>
	/// The last value assigned to orthographicSize is CameraSize. The aspect is width / height, so
	/// 400 by 200 gives 2. A height of 0 produces an infinite or NaN float aspect, not an
	/// exception. rotationY turns the camera about the vertical axis.
	/// </summary>
	public void setRatio(float width, float height, float CameraSize = 1.2f, float rotationY = 0)
	{
		float Ratio = width / height;
		camera.orthographicSize = 1.2f;
		camera.aspect = Ratio;
		camera.orthographicSize = CameraSize;
		camera.transform.localRotation = Quaternion.Euler(new Vector3(0f, rotationY, 0f));
	}

	/// <summary>
	/// Each getter rebuilds the scene and then returns the same shared material; the model appears
	/// in it only after its load command finishes.
	/// </summary>
	public UnityEngine.Material getWeapon(int id)
	{
		createWeapon(id);
		return material;
	}
	/// <summary>
	/// A wingId of -1 uses the local player's own wing; any other value overrides it.
	/// </summary>
	public UnityEngine.Material getMe(long guid,int wingId = -1)
	{
		createMe(guid,wingId);
		return material;
	}
    public UnityEngine.Material getOther(DataGeneral data)
    {
        createOther(data);
        return material;
    }

    public UnityEngine.Material getGeneralByIDForWenGuo(DataGeneral data)
    {
        createGeneral(data);
        return material;
    }

    //角色界面的伙伴模型
    public UnityEngine.Material getGeneralByIDForTorleLix(DataGeneral data)
    {
        // Shares createGeneral(DataGeneral) with getGeneralByIDForWenGuo(DataGeneral), so both
        // panels see identical results.
        createGeneral(data);
        return material;
    }

    //真武界面用武将ID获得真武和仙女
    public UnityEngine.Material getGeneralByIDForWenGuo(int id)
    {
        // Only 710037 is built as an ObjSoldiers through createGeneral(int). Every other id,
        // including 710065 and 710012, goes to createWeapon, which has its own resource names for
        // them.
        if (id == 710037)
        {
            createGeneral(id);
        }
        else
        {
            createWeapon(id);
        }
        return material;
    }

    public UnityEngine.Material getNPCById(int id, float scaleSize, float npcPositionY)
    {
        createNPC(id, scaleSize, npcPositionY);
        return material;
    }

    public void playGeneralEffect()
    {
        // Does nothing unless the current preview is a general.
        if (objGeneral != null)
        {
            new ObjActionCommond_GongJi1(objGeneral);
            new ObjEffect_VipWuKong(objGeneral).start(true);
        }
    }

	/// <summary>
	/// Accepts one to three entries, matching the three offsets, and returns null otherwise. For
	/// example, a list of four would reach athleticsOffsets[3] and throw, so it is refused here.
	/// </summary>
	public UnityEngine.Material getAthleticsHonour(IList<DataGeneral> list)
	{
		if(list.Count > 3 || list.Count <1)
		{
			return null;
		}
		createAthletics(list);
		return material;
	}
	private void createAthletics(IList<DataGeneral> list)
	{
		// Widens the view to fit up to three characters; setRatio or another call must restore the
		// size afterwards.
		camera.orthographicSize = 3.54f;
		// Must run before athletics is assigned, because createWeapon destroys any existing
		// line-up. It also clears every other object and loads the id 1 model behind the
		// characters.
		createWeapon(1);
		athletics = new Athletics();
		
		for(int i =0 ;i < list.Count; i++)
		{
			ObjOther other = new ObjOther();
			other.m_KeepVisible = true;
			other.m_PlayerData.m_Class = list[i].m_iPro;
			other.m_PlayerData.m_Gender = (byte)list[i].m_Gender;
			other.m_ItemList.Add(list[i].m_EquipList);
			other.m_iWingId = list[i].m_iWingId;
			// SetBorn uses the list index to choose the offset, so list[0] stands near the centre
			// and list[2] lowest on the right.
			other.SetBorn(camera.transform.position + athleticsOffsets[i]);
			other.SetDirection(new Vector3(0,180,0));
			other.UpdateEuip();
			athletics.otherList.Add(other);

            // Two independent polls per character handle the body and the wing; each polls until
            // its own parts are ready.
            new LoadCommond(new LoadFuncWithArg(changeShader), other);
            new LoadCommond(new LoadFuncWithArg(changeWingShader), other);
        }
	}
    /// <summary>
    /// Returns false until the body model exists and needs no rebuild. It then swaps non-particle
    /// renderers to Unlit/Texture and returns true.
    /// </summary>
    private bool changeShader(object other)
    {
        ObjOther otherObj = other as ObjOther;
        if (otherObj.m_DrawObj != null && otherObj.m_DrawObj.m_Model != null && otherObj.m_DrawObj.m_Model.m_Obj != null && !otherObj.m_DrawObj.m_Model.m_NeedRebuild)
        {
            Renderer[] renders = otherObj.m_DrawObj.m_Obj.GetComponentsInChildren<Renderer>();
            foreach (Renderer render in renders)
            {
                //真武不进行改shader
                if (render.material.shader.name.Contains("Particles"))
                {
                    continue;
                }
                // Reading render.material gives each renderer its own material instance, so the
                // swap does not touch materials shared with in-game objects.
                render.material.shader = Shader.Find("Unlit/Texture");
            }
            return true;
        }
        return false;
    }
    /// <summary>
    /// Finishes immediately when the character has no wing and waits while the wing is rebuilding.
    /// It then swaps shaders on every non-particle renderer under the character, body included.
    /// </summary>
    private bool changeWingShader(object other)
    {
        ObjOther otherObj = other as ObjOther;
        if (otherObj == null || otherObj.m_DrawObj == null || otherObj.m_DrawObj.m_Model == null)
        {
            return false;
        }
        if (otherObj.m_DrawObj.m_Model.m_Wing == null)
        {
            return true;
        }
        if (otherObj.m_DrawObj.m_Model.m_Wing.m_NeedRebuild)
        {
            return false;
        }
        Renderer[] renders = otherObj.m_DrawObj.m_Obj.GetComponentsInChildren<Renderer>();
        foreach (Renderer render in renders)
        {
            //真武不进行改shader
            if (render.material.shader.name.Contains("Particles"))
            {
                continue;
            }
            render.material.shader = Shader.Find("Unlit/Texture");
        }
        return true;
    }
    //返回武将item
    public ObjMonster GetGeneral()
    {
        // ObjSoldiers is returned through its ObjMonster type; the value is null unless a general
        // preview is current.
        return objGeneral;
    }
    /// <summary>
    /// Destroys every other preview object and cancels any pending weapon load. It maps the id to a
    /// resource name, then queues _createWeapon to build the model once it has loaded.
    /// </summary>
    public void createWeapon(int id)
    {
        if (athletics != null)
        {
            athletics.Destroy();
            athletics = null;
        }
        if (weapon != null)
        {
            weapon.Destroy();
            weapon = null;
        }
        // Removing the old command stops it from building a model that this call is about to
        // replace.
        if (m_LoadCMD != null)
        {
            CommondManager.Get().DellCommond(m_LoadCMD);
            m_LoadCMD = null;
        }
        if (objGeneral != null)
        {
            objGeneral.Destroy();
            objGeneral = null;
        }
        if (objMe != null)
        {
            objMe.Destroy();
            objMe = null;
        }
        if (objNPC != null)
        {
            objNPC.Destroy();
            objNPC = null;
        }
		// The listed ids bypass the equipbase table. For example, id 2210001 becomes
		// renshenguo_vip, and any unlisted id such as 5 reads column appearanceMale from row "5".
		string appearanceMale;
		if(id == 0)
		{
			appearanceMale = "m_ty_baoxiang_wj_vip";
		}
		else if(id == 29001001)
		{
			appearanceMale = "danlu_double_award";
		}
		else if(id == 1)
		{
			//只有vip界面模型拉过来的物品是玲珑塔
			appearanceMale = "lingjiantai";
		}
        else if (id == 710037)
        {
            appearanceMale = "wukong_vip";
        }
        else if (id == 710065)
        {
            appearanceMale = "zixiaxianzi_01_01_low_vip";
        }
        else if (id == 2)
        {
            appearanceMale = "baoxiang_wj_bigvip";
        }
        else if (id == 3)
        {
            appearanceMale = "yuanbao_vip";
        }
        else if (id == 710012)
        {
            appearanceMale = "erlangshen_01_01_low_vip";
        }
        else if (id == 2210001)
        {
            appearanceMale = "renshenguo_vip";
        }
        else if (id == 2210002)
        {
            appearanceMale = "taozi_vip";
        }
        else if (id == 710006)
        {
            appearanceMale = "taishanglaojun_vip";
        }
        else if (id == 710067)
        {
            appearanceMale = "change_01_01_low_vip";
        }
        else if (id == 710005)
        {
            appearanceMale = "taiyizhenren_01_01_low_vip";
        }
		else 
		{
			Table equipbase = TableManager.Get().GetTableFrom("equipbase");
			// The substring checks run in sequence, so if a name matched several, the last
			// matching check decides the result.
			appearanceMale = equipbase.GetIniData(id.ToString(), "appearanceMale");
            //由于之前的表格没有配置模型资源，所以在这里暂时先处理法器附灵丹 
            //特殊处理法器
            if (appearanceMale.Contains("biyupipa"))
            {
                appearanceMale = "fq_biyupipa_01_vip";
            }
            if (appearanceMale.Contains("feilongbaozhang"))
            {
                appearanceMale = "fb_feilongbaozhang_01";
            }
            if (appearanceMale.Contains("huanhunling"))
            {
                appearanceMale = "fq_huanhunling_01_vip";
            }
            if (appearanceMale.Contains("qiankunquan"))
            {
                appearanceMale = "fq_qiankunquan_01_vip";
            }
            if (appearanceMale.Contains("zhaoyaojing"))
            {
                appearanceMale = "zhaoyaojing_01_vip";
            }
            if (appearanceMale.Contains("shanheshejitu"))
            {
                appearanceMale = "fq_shanheshejitu_vip";
            }
            if (appearanceMale.Contains("baoliandeng"))
            {
                appearanceMale = "fq_baoliandeng_vip";
            }
		}
		// The second argument is the same name as the child object init places at the camera
		// origin.
		weapon = new EWeapon(appearanceMale,"center");
		// Polled through _createWeapon; loadingWeapon tells callers that the model is not in the
		// texture yet.
		m_LoadCMD = new LoadCommond(_createWeapon);
		loadingWeapon = true;
	}
	
	/// <summary>
	/// Returns false while the resource is loading. On success it builds the model under the camera
	/// and clears the pending state. A weapon destroyed in the meantime also ends the poll, which
	/// prevents a model appearing after its preview was replaced.
	/// </summary>
	private bool _createWeapon()
	{
		if( weapon == null ){
			loadingWeapon = false;
			m_LoadCMD = null;
			return true;
		}
		if(weapon.IsLoadOK())
		{
			weapon.Create(camera.gameObject);
			Renderer[] render = weapon.m_Model.GetComponentsInChildren<Renderer>();
			foreach(Renderer r in render)
			{
				// A queue of 4000 draws the model after the default geometry and transparent
				// queues.
				r.material.renderQueue = 4000;
			}
			loadingWeapon = false;
			m_LoadCMD = null;
			return true;
		}
		else
		{
			return false;
		}
	}

    public void DestroyWeapon()
    {
        if (weapon != null)
        {
            weapon.Destroy();
            weapon = null;
        }
    }
    // 创建武将
    public void createGeneral(int id)
    {
        // Builds one of three fixed general models at scale 1 and starts the ZhanLi action.
        // Unmapped ids leave the resource name empty. It does not cancel a pending weapon load and
        // queues no shader swap.
        if (athletics != null)
        {
            athletics.Destroy();
            athletics = null;
        }
        if (weapon != null)
        {
            weapon.Destroy();
            weapon = null;
        }
        if (objMe != null)
        {
            objMe.Destroy();
            objMe = null;
        }
        if (objGeneral != null)
        {
            objGeneral.Destroy();
            objGeneral = null;
        }
        if (objNPC != null)
        {
            objNPC.Destroy();
            objNPC = null;
        }
        string appearanceMale = string.Empty;
        if (id == 710037)
        {
            appearanceMale = "vip_wukong_01_01_low";
        }
        else if (id == 710065)
        {
            appearanceMale = "zixiaxianzi_01_01_low_vip";
        }
        else if (id == 710012)
        {
            appearanceMale = "erlangshen_01_01_low_vip";
        }

        // Clearing generalid forces the next createGeneral(DataGeneral) call to build from
        // scratch, even for the same general.
        generalid = 0;
        objGeneral = new ObjSoldiers();
        objGeneral.CreateDraw(appearanceMale,1f);
        objGeneral.SetPosition(camera.transform.position - new Vector3(0, 1f, 0));
        objGeneral.SetDirection(new Vector3(0, 180, 0));
        ObjActionCommond_ZhanLi Zhanli = new ObjActionCommond_ZhanLi(objGeneral);
    }

    /// <summary>
    /// Clears everything except a matching general. When the same general id is already shown, it
    /// swaps only the weapon from equipment slot 0 and returns early, which avoids rebuilding the
    /// model.
    /// </summary>
    public void createGeneral(DataGeneral data)
    {
        m_data = data;
        if (athletics != null)
        {
            athletics.Destroy();
            athletics = null;
        }
        if (weapon != null)
        {
            weapon.Destroy();
            weapon = null;
        }
        if (objMe != null)
        {
            objMe.Destroy();
            objMe = null;
        }
        if (objNPC != null)
        {
            objNPC.Destroy();
            objNPC = null;
        }
        if (objGeneral != null)
        {
            if (generalid == data.m_iGeneralId)
            {
                string weaponStr = string.Empty;
                if (data.m_EquipList.Count > 0 && data.m_EquipList[0] != null)
                {
                    // Slot 0 holds the weapon; an empty or null slot yields an empty name passed
                    // to ChangeWeapon.
                    weaponStr = (data.m_EquipList[0] as Item).attribute_equ.appearanceMale;
                }
                objGeneral.ChangeWeapon(weaponStr);
                return;
            }
            else
            {
                objGeneral.Destroy();
                objGeneral = null;
            }
        }
        generalid = data.m_iGeneralId;
        Table generalmain = TableManager.Get().GetTableFrom("general_main");

        string appearanceMale = generalmain.GetIniData(data.m_iGeneralId.ToString(), "appearance");

        // The table value divides the target height below; a zero is treated as 1 so the scale
        // stays finite.
        float originSize = (float)Convert.ToDouble(generalmain.GetIniData(data.m_iGeneralId.ToString(), "originSize"));

        if (originSize == 0)
        {
            originSize = 1f;
        }

        string weaponAppearance = string.Empty;
        if (data.m_EquipList.Count > 0 && data.m_EquipList[0] != null)
        {
            weaponAppearance = (data.m_EquipList[0] as Item).attribute_equ.appearanceMale;
        }
        string wingAppearance = string.Empty;
        // Slot 4 is read as the wing, and it needs at least five entries.
        if (data.m_EquipList.Count > 4 && data.m_EquipList[4] != null)
        {
            wingAppearance = (data.m_EquipList[4] as Item).attribute_equ.appearanceMale;
        }
        objGeneral = new ObjSoldiers();
        // Scale is 2 / originSize. For example, an originSize of 0.5 gives 4, and 2 gives 1, so
        // each general is normalised by its table size.
        objGeneral.CreateDraw(appearanceMale, 2f / originSize, weaponAppearance, wingAppearance);
        objGeneral.m_DrawObj.m_Obj.name = data.m_sName;
        objGeneral.SetPosition(camera.transform.position - new Vector3(0, 1f, 0));
        objGeneral.SetDirection(new Vector3(0, 180, 0));
        objGeneral.m_MonsterData.m_NpcType = (int)pb.enum_npc_type.enum_npc_type_nomal;
        ObjActionCommond_ZhanLi Zhanli = new ObjActionCommond_ZhanLi(objGeneral);
        // The general is passed as the argument, so the poll keeps targeting this object even if
        // objGeneral is later replaced.
        new LoadCommond(new LoadFuncWithArg(SetGeneralShader), objGeneral);
    }

    /// <summary>
    /// Same readiness check and shader swap as changeShader, applied to a general's renderers.
    /// </summary>
    private bool SetGeneralShader(object mobj)
    {
        ObjMonster generalobj = mobj as ObjMonster;
        if (generalobj.m_DrawObj != null && generalobj.m_DrawObj.m_Model != null && generalobj.m_DrawObj.m_Model.m_Obj != null && !generalobj.m_DrawObj.m_Model.m_NeedRebuild)
        {
            UnityEngine.Renderer[] renders = generalobj.m_DrawObj.m_Obj.GetComponentsInChildren<UnityEngine.Renderer>();
            foreach (UnityEngine.Renderer render in renders)
            {
                //真武不进行改shader
                if (render.material.shader.name.Contains("Particles"))
                {
                    continue;
                }
                render.material.shader = Shader.Find("Unlit/Texture");
            }
            return true;
        }
        return false;
    }
    /// <summary>
    /// 根据npc id来创建 npc模型
    /// </summary>
    /// <param name="id"></param>
    public void createNPC(int id, float scaleSize, float npcPositionY)
    {
        // Builds an NPC model from npc_main column appearance, except 83000001, which has a fixed
        // resource. scaleSize is applied directly, and npcPositionY lowers the model below the
        // camera centre.
        if (athletics != null)
        {
            athletics.Destroy();
            athletics = null;
        }
        if (weapon != null)
        {
            weapon.Destroy();
            weapon = null;
        }
        if (objMe != null)
        {
            objMe.Destroy();
            objMe = null;
        }
        if (objGeneral != null)
        {
            objGeneral.Destroy();
            objGeneral = null;
        }
        if (objNPC != null)
        {
            objNPC.Destroy();
            objNPC = null;
        }
        objNPC = new ObjMonster();

        Table table = TableManager.Get().GetTableFrom("npc_main");
        string appearanceMale = string.Empty;
        if (id == 83000001)
        {
            appearanceMale = "zhaomu_danlu_01_01_low";
        }
        else
        {
            appearanceMale = table.GetIniData(id.ToString(), "appearance");
        }

        objNPC.CreateDraw(appearanceMale, scaleSize);
        objNPC.SetPosition(camera.transform.position - new Vector3(0, npcPositionY, 0));
        objNPC.SetDirection(new Vector3(0, 180, 0));
        ObjActionCommond_ZhanLi Zhanli = new ObjActionCommond_ZhanLi(objNPC);
        // Unlike the general path, this poll reads the objNPC field, so it always targets
        // whichever NPC is current when it runs.
        new LoadCommond(new LoadFunc(setNpcShader));
    }

    /// <summary>
    /// Returns true when no NPC exists, ending the poll after the NPC has been destroyed.
    /// </summary>
    private bool setNpcShader()
    {
        if (objNPC == null)
        {
            return true;
        }
        if (objNPC.m_DrawObj != null && objNPC.m_DrawObj.m_Model != null && objNPC.m_DrawObj.m_Model.m_Obj != null && !objNPC.m_DrawObj.m_Model.m_NeedRebuild)
        {
            UnityEngine.Renderer[] renders = objNPC.m_DrawObj.m_Obj.GetComponentsInChildren<UnityEngine.Renderer>();
            foreach (UnityEngine.Renderer render in renders)
            {
                //真武不进行改shader
                if (render.material.shader.name.Contains("Particles"))
                {
                    continue;
                }
                render.material.shader = Shader.Find("Unlit/Texture");
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// 清除所有的obj
    /// </summary>
    public void Clear()
    {
        // Destroys all five kinds of preview object; the shared camera, texture and material
        // remain for later calls.
        if (athletics != null)
        {
            athletics.Destroy();
            athletics = null;
        }
        if (weapon != null)
        {
            weapon.Destroy();
            weapon = null;
        }
        if (objMe != null)
        {
            objMe.Destroy();
            objMe = null;
        }
        if (objGeneral != null)
        {
            objGeneral.Destroy();
            objGeneral = null;
        }
        if (objNPC != null)
        {
            objNPC.Destroy();
            objNPC = null;
        }
    }
	
	private void createMe(long guid,int wingId = -1)
	{
		/// id 相等并且objme 不为空直接刷装备
		if(id == guid && objMe != null)
		{
			// Refresh path: the same GUID with an existing object copies the local player's class,
			// gender, wing and items, then re-equips without destroying the object. Because
			// createOther also writes id and objMe, a later createMe with that same GUID takes
			// this path too.
			objMe.m_PlayerData.m_Class = GameMain.m_sGameMain.m_Me.m_PlayerData.m_Class;
			objMe.m_PlayerData.m_Gender = GameMain.m_sGameMain.m_Me.m_PlayerData.m_Gender;
			if(wingId == -1)
			{
				objMe.m_iWingId = GameMain.m_sGameMain.m_Me.m_iWingId;
			}
			else
			{
				objMe.m_iWingId = wingId;
			}
			objMe.m_ItemList = GameMain.m_sGameMain.m_Me.m_ItemList;
			objMe.SetBorn(camera.transform.position + new Vector3(0,-1,0));
			objMe.SetDirection(new Vector3(0,180,0));
            objMe.UpdateEuip();
            new LoadCommond(new LoadFunc(setShader));
            new LoadCommond(new LoadFunc(setWingShader));

			return ;
		}
		
		// Records the GUID before rebuilding, so the next call for the same player refreshes in
		// place.
		id = guid;

		
		if(athletics != null)
		{
			athletics.Destroy();
			athletics = null;
		}
		
		if(weapon != null)
		{	
			weapon.Destroy();
			weapon = null;
		}
		if (objMe != null)
		{
			objMe.Destroy();
			objMe = null;
		}
		if (objGeneral != null)
		{
			objGeneral.Destroy();
			objGeneral = null;
		}
		if (objNPC != null)
		{
			objNPC.Destroy();
			objNPC = null;
		}
		// m_KeepVisible is set so the off-screen character is still drawn.
		objMe = new ObjOther();
		objMe.m_KeepVisible = true;
		objMe.m_PlayerData.m_Class = GameMain.m_sGameMain.m_Me.m_PlayerData.m_Class;
		objMe.m_PlayerData.m_Gender = GameMain.m_sGameMain.m_Me.m_PlayerData.m_Gender;
		if(wingId == -1)
		{
			objMe.m_iWingId = GameMain.m_sGameMain.m_Me.m_iWingId;
		}
		else
		{
			objMe.m_iWingId = wingId;
		}
		objMe.m_ItemList = GameMain.m_sGameMain.m_Me.m_ItemList;
		objMe.SetBorn(camera.transform.position + new Vector3(0,-1,0));
		objMe.SetDirection(new Vector3(0,180,0));
		objMe.UpdateEuip();
        new LoadCommond(new LoadFunc(setShader));
        new LoadCommond(new LoadFunc(setWingShader));

		return ;
	}
    /// <summary>
    /// Builds another player's character from the data, always from scratch, and records its master
    /// GUID in id.
    /// </summary>
    private void createOther(DataGeneral data)
    {
        id = data.m_i64MasterGUID;
        if (athletics != null)
        {
            athletics.Destroy();
            athletics = null;
        }
        if (weapon != null)
        {
            weapon.Destroy();
            weapon = null;
        }
        if (objMe != null)
        {
            objMe.Destroy();
            objMe = null;
        }
        if (objGeneral != null)
        {
            objGeneral.Destroy();
            objGeneral = null;
        }
        if (objNPC != null)
        {
            objNPC.Destroy();
            objNPC = null;
        }
        objMe = new ObjOther();
        objMe.m_KeepVisible = true;
        objMe.m_PlayerData.m_Class = data.m_iPro;
        objMe.m_PlayerData.m_Gender = (byte)data.m_Gender;
        objMe.m_ItemList.Add(data.m_EquipList);
        objMe.SetBorn(camera.transform.position + new Vector3(0, -1, 0));
        objMe.SetDirection(new Vector3(0, 180, 0));
        objMe.m_iWingId = data.m_iWingId;
        objMe.UpdateEuip();
        new LoadCommond(new LoadFunc(setShader));
        new LoadCommond(new LoadFunc(setWingShader));
    }
	
	/// <summary>
	/// Exposes the character built by createMe or createOther, or null if the current preview is
	/// something else.
	/// </summary>
	public MyObj GetMe()
	{
		return objMe;
	}
	
    /// <summary>
    /// Polls on the objMe field; a destroyed character ends the poll with true, and an unready
    /// model returns false.
    /// </summary>
    private bool setShader()
    {
        if (objMe == null)
        {
            return true;
        }
        if (objMe.m_DrawObj != null && objMe.m_DrawObj.m_Model != null && objMe.m_DrawObj.m_Model.m_Obj != null && !objMe.m_DrawObj.m_Model.m_NeedRebuild)
        {
            Renderer[] renders = objMe.m_DrawObj.m_Obj.GetComponentsInChildren<Renderer>();
            foreach (Renderer render in renders)
            {
                //真武不进行改shader
                if (render.material.shader.name.Contains("Particles"))
                {
                    continue;
                }
                render.material.shader = Shader.Find("Unlit/Texture");
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// Finishes when the character has no wing, and waits while the model is missing or the wing is
    /// rebuilding.
    /// </summary>
    private bool setWingShader()
    {
        if (objMe == null)
        {
            return true;
        }
        if (objMe.m_DrawObj == null || objMe.m_DrawObj.m_Model == null)
        {
            return false;
        }
        if (objMe.m_DrawObj.m_Model.m_Wing == null)
        {
            return true;
        }
        if (objMe.m_DrawObj.m_Model.m_Wing.m_NeedRebuild)
        {
            return false;
        }
        Renderer[] renders = objMe.m_DrawObj.m_Obj.GetComponentsInChildren<Renderer>();
        foreach (Renderer render in renders)
        {
            //真武不进行改shader
            if (render.material.shader.name.Contains("Particles"))
            {
                continue;
            }
            render.material.shader = Shader.Find("Unlit/Texture");
        }
        return true;
    }

	/// <summary>
	/// Runs once from Get. It creates the persistent camera, the 1024 by 512 texture and the
	/// material that displays it.
	/// </summary>
	private void init()
	{
		// 创建camera
		camera = new GameObject("RTTCamera").AddComponent<UnityEngine.Camera>();
		// Keeps the camera across scene loads so the singleton's references stay valid.
		camera.gameObject.AddComponent<DontDistroyObj>();
		//创建图片,图片的宽高影响model的大小
        renderTexture = new RenderTexture(1024, 512, 32, RenderTextureFormat.ARGB32);
        // The additive particle shader on a black, fully opaque background lets only the lit model
        // show over the UI.
        material = new Material (Shader.Find ("Particles/Additive (Soft)"));
		material.mainTexture = renderTexture;
		camera.targetTexture = renderTexture;
		// 正交投影设置
		camera.isOrthoGraphic = true;

		// 放到屏幕之外
		camera.transform.position = new Vector3(-10000, -10000, -10000);
		camera.orthographicSize = 1.2f;
		// 裁剪面
		camera.far = 2.0f;
		// An orthographic camera accepts a negative near plane, so the camera sees objects from 2
		// units behind it to 2 units in front.
		camera.near = -2.0f;
		// 设置背景清空属性
		camera.clearFlags = CameraClearFlags.SolidColor;
		camera.backgroundColor = new UnityEngine.Color(0,0,0,1);
		camera.aspect = 1;
		// Adds an empty child named center at the camera's own position.
		GameObject obj = new GameObject();
		obj.transform.parent = camera.transform;
		obj.transform.localPosition= Vector3.zero;
		obj.name = "center";
	}
	#endregion
}
