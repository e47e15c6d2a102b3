/*
 * Runs a step-by-step newcomer guide over the game UI. Callers pass a group and a step to Guide,
 * which resets the shared GuideSets record m_CurItem, adjusts the step for the main screen's state
 * and may open a module button. It then queues a LoadCommond callback chain (SetGuide, then
 * TickLoad or GetRolePosition) that holds the step back until the main screen, the module button
 * or the function area is ready. Once a check passes, SetGuide(int) routes the group to one
 * per-group method, which writes the step's highlight position, text position, dictionary text and
 * flags into m_CurItem, and Show(true) hands that record to the NewComerGuideBroad panel. All of
 * this runs on the one lazily created instance returned by Get, and several public flags set along
 * the way are left for other code to read.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Only one guide step can be active at a time, because all guide state sits in the single
/// m_CurItem record and each Guide call overwrites the previous step. m_Dic is keyed by group
/// number, and Init must fill it before StickShow writes into group 4.
/// </summary>
public class NewComerGuideManager : UIBase
{
    // 新手进度标记：m_iNewComerIndex 的组别（NCG_TYPE）
    public static class NewPlayerFlag
    {
        // The sign-in group; the group after it recruits the first partner.
        public const int NPF_RECRUIT_PARTNER = (int)NCG_TYPE.NG_LOGIN_OVER_AWARD;
    }

    // 管理器
    private static NewComerGuideManager m_Manager;
    //场景通用的引导界面
    public NewComerGuideBroad m_Broad;
    //摇杆x位置
    public float m_MouseDownPosX_stick = 0;
    //摇杆是否鼠标按下
    public bool m_bMouseDown_stick = false;
    //区分扫荡战斗的引导
    private bool IsEssenceCopy = false; //IsEssenceCopy--进入扫荡战斗的引导
    //是否招募伙伴
    public bool m_IsRecritPartner = false;
    //是否在天工炼化
    public bool IsRefingGift = false;
    //上阵伙伴
    public bool m_IsDisPatchpartner = false;
    //进行精英副本的引导
    public bool m_IsEssenceCopy = false;
    //是否右滑地图
    public bool m_IsNoCanMove = false;
    //是否招募伙伴
    public bool m_IsFlyRecritPartner = false;
    //商店购买武器
    public bool m_IsShopBug = false;
    //新伙伴的位置(1,2,3,4)
    public int NewPartnerPos = 0;
    //所有新手引导走马灯数据的字典存储<组别,<匹配提示包的时间,所对应的数据>>
    public Dictionary<int, Dictionary<int, GameObject>> m_Dic = new Dictionary<int, Dictionary<int, GameObject>>();
    //当前组别
    public int m_GuideIndex = 0;
    //是否在伙伴招募引导中
    public bool m_bIsPantner = false;
    //当前的新手引导信息
    private GuideSets m_CurItem = new GuideSets();

    /// <summary>
    /// Creates the instance with new on the first call and returns that same instance on every
    /// later call. Get does not call Init, so m_Dic holds no groups until Init runs on this
    /// instance.
    /// </summary>
    public static NewComerGuideManager Get()
    {
        if(m_Manager == null)
        {
            m_Manager = new NewComerGuideManager();
        }
        return m_Manager;
    }

    /// <summary>
    /// Sets the names used to load the panel (Show passes m_SrcName to EUI.Load) and creates one
    /// empty inner dictionary for each group number. The keys are added out of numeric order, but
    /// every number from 1 to 43 appears exactly once. Dictionary.Add throws ArgumentException on a
    /// key that already exists, so a second Init on the same instance fails at the first Add.
    /// </summary>
    public override void Init()
    {
        m_Name = "NewComerGuideManager";
        m_SrcName = "NewComerGuideBroad";

        m_Dic.Add(1,new Dictionary<int, GameObject>());
        m_Dic.Add(2,new Dictionary<int, GameObject>());
        m_Dic.Add(3,new Dictionary<int, GameObject>());
        m_Dic.Add(4,new Dictionary<int, GameObject>());
        m_Dic.Add(5,new Dictionary<int, GameObject>());
        m_Dic.Add(8,new Dictionary<int, GameObject>());
        m_Dic.Add(6,new Dictionary<int, GameObject>());
        m_Dic.Add(7,new Dictionary<int, GameObject>());
        m_Dic.Add(10, new Dictionary<int, GameObject>());
        m_Dic.Add(9, new Dictionary<int, GameObject>());


        m_Dic.Add(13, new Dictionary<int, GameObject>());
        m_Dic.Add(14, new Dictionary<int, GameObject>());
        m_Dic.Add(15, new Dictionary<int, GameObject>());

        m_Dic.Add(11, new Dictionary<int, GameObject>());
        m_Dic.Add(12, new Dictionary<int, GameObject>());
        m_Dic.Add(17, new Dictionary<int, GameObject>());

        m_Dic.Add(16, new Dictionary<int, GameObject>());

        m_Dic.Add(18, new Dictionary<int, GameObject>());

        
        m_Dic.Add(19, new Dictionary<int, GameObject>());

        m_Dic.Add(20, new Dictionary<int, GameObject>());

        m_Dic.Add(21, new Dictionary<int, GameObject>());

        m_Dic.Add(22, new Dictionary<int, GameObject>());

        m_Dic.Add(23, new Dictionary<int, GameObject>());

        m_Dic.Add(24, new Dictionary<int, GameObject>());

        m_Dic.Add(25, new Dictionary<int, GameObject>());

        m_Dic.Add(26, new Dictionary<int, GameObject>());

        m_Dic.Add(27, new Dictionary<int, GameObject>());

        m_Dic.Add(28, new Dictionary<int, GameObject>());

        m_Dic.Add(29, new Dictionary<int, GameObject>());

        m_Dic.Add(30, new Dictionary<int, GameObject>());

        m_Dic.Add(32, new Dictionary<int, GameObject>());

        m_Dic.Add(33, new Dictionary<int, GameObject>());

        m_Dic.Add(34, new Dictionary<int, GameObject>());

        m_Dic.Add(36, new Dictionary<int, GameObject>());

        m_Dic.Add(41, new Dictionary<int, GameObject>());

        m_Dic.Add(37, new Dictionary<int, GameObject>());

        m_Dic.Add(38, new Dictionary<int, GameObject>());

        m_Dic.Add(40, new Dictionary<int, GameObject>());

        m_Dic.Add(35, new Dictionary<int, GameObject>());

        m_Dic.Add(39, new Dictionary<int, GameObject>());

        m_Dic.Add(42, new Dictionary<int, GameObject>());
        m_Dic.Add(43, new Dictionary<int, GameObject>());
        m_Dic.Add(31, new Dictionary<int, GameObject>());
    }

    public override void Show(bool isShow)
    {
        // For group 4 and every later group, any step past the first destroys whatever
        // m_gameObjStick holds at that moment. For example, step 2 of group 4 triggers it but step
        // 1 does not, and groups 1 to 3 never trigger it. The check runs on every call, whether
        // showing or hiding.
        if (m_CurItem.m_iGroup >= 4 && m_CurItem.m_iIndex > 1)
            UnityEngine.Object.DestroyObject(m_CurItem.m_gameObjStick);
        m_isOpen = isShow;
        // m_is_SendLoad makes the panel load request go to EUI only once per instance. Later calls
        // only update m_isOpen and act on m_Broad if it is set.
        if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }

        // While m_Broad is unset, this call records m_isOpen and requests the load but changes
        // nothing on screen.
        if (m_Broad != null)
        {
            // A group of 0 or less means no step is set, so even Show(true) takes the hide branch.
            if (isShow && m_CurItem.m_iGroup > 0)
            {
                m_Broad.gameObject.SetActiveRecursively(true);
                m_Broad.Set(m_CurItem);
            }
            else
            {
                // Hiding deactivates the whole panel tree, stops its timer and moves it back under
                // the "Anchor" child of the UI camera.
                m_Broad.gameObject.SetActiveRecursively(false);
                m_Broad.m_Timer.Stop();
                m_Broad.gameObject.transform.parent = GameUI.Get().m_UICamera.transform.FindChild("Anchor");
            }
        }
    }

    /// <summary>
    /// Acts as a toggle. With no panel yet it always asks to show. Otherwise it inverts the panel's
    /// active state, but with group 0 an inactive panel stays hidden because Show(true) falls into
    /// the hide branch.
    /// </summary>
    public override void Show()
    {
        if (m_Broad == null)
            Show(true);
        else
        {
            bool isOpen = m_Broad.gameObject.active;
            Show(!isOpen);
        }
    }

    //获取组号
    public int GetGuideGroup()
    {
        // m_CurItem is created with the instance and only cleared, never replaced, in this class,
        // so this returns the current group. 0 is the fallback for a null record.
        if (m_CurItem != null)
            return m_CurItem.m_iGroup;
        else
            return 0;
    }
    //获取组内编号
    public int GetGuidemindex()
    {
        // Returns the step inside the group. Guide and SetGuide(int) may have changed it from the
        // step the caller asked for.
        if (m_CurItem != null)
            return m_CurItem.m_iIndex;
        else
            return 0;
    }

    // 新手引导对外接口
    public void Guide(int mGroup, int mindex)
    {
        // The stick clone is created before m_CurItem.Clear() runs, and only for step 1 of group
        // 4.
        if (mGroup == 4 && mindex == 1)
            StickShow();
        // Resets everything from the previous step before writing the new group and step. The
        // per-group methods later set only the fields they need, so every other field keeps the
        // value Clear gives it.
        m_CurItem.Clear();
        m_CurItem.m_iGroup = mGroup;
        m_CurItem.m_iIndex = mindex;
        // Step 3 of group 26 is the only step that turns on the m_bIsShanlian1 highlight, with a
        // fixed position of (750,225) and scale of (130,60).
        if (m_CurItem.m_iGroup == 26 && m_CurItem.m_iIndex == 3)
        {
            m_CurItem.m_bIsShanlian1 = true;
            m_CurItem.m_ShanLiang1Pos = new Vector3(750, 225, 0);
            m_CurItem.m_ShanLiang1Scale = new Vector3(130, 60, 1);
        }
        // Groups 1, 4, 5, 6, 7, 9, 10, 11, 12, 16, 17, 25, 34, 41, 42 and 43 skip both the step
        // adjustment and the module opening below. They reach the queued callback with the step
        // exactly as requested.
        if (mGroup != 6 && mGroup != 1 && mGroup != 7 && mGroup != 9 && mGroup != 11 && mGroup != 12 && mGroup != 16 && mGroup != 4 && mGroup != 5
            && mGroup != 10 && mGroup != 17 && mGroup != 25 && mGroup != 41 && mGroup != 34 && mGroup != 42 && mGroup != 43)
        {
            // When the main screen is not in its begin-hide state, a request for step 1 moves to
            // step 2, except for groups 2, 13, 21 and 3. For example, Guide(8,1) with
            // MainBroad.s_bBeginHide false becomes group 8, step 2.
            if (mindex == 1 && !MainBroad.s_bBeginHide && mGroup != 2 && mGroup != 13 && mGroup != 21 && mGroup != 3)
                m_CurItem.m_iIndex = 2;

            //开启相关界面
            if (mGroup == 2 || mGroup == 13 || mGroup == 21 || mGroup == 3 || ((m_CurItem.m_iGroup == 8 || m_CurItem.m_iGroup == 15 || m_CurItem.m_iGroup == 24 ||
                m_CurItem.m_iGroup == 18 || m_CurItem.m_iGroup == 14 || m_CurItem.m_iGroup == 36 || m_CurItem.m_iGroup == 33 || m_CurItem.m_iGroup == 29 ||
                m_CurItem.m_iGroup == 40 || m_CurItem.m_iGroup == 37) && (m_CurItem.m_iIndex == 1 || m_CurItem.m_iIndex == 2)))
            {
                // Groups 2, 13, 21 and 3 always open their module button here. The other ten
                // listed groups do so only at step 1 or 2, checked after the step change above. So
                // Guide(8,1) opens module 8 as step 2, while Guide(8,3) opens nothing.
                MainManager.Get().OpenModuleBut(mGroup);
            }
        }

        // In the begin-hide state, group 14 always restarts from step 1. The module check above
        // has already run with the requested step, so Guide(14,3) becomes step 1 without opening
        // any module.
        if (MainBroad.s_bBeginHide && m_CurItem.m_iGroup == 14)
        {
            m_CurItem.m_iIndex = 1;
        }

        // The step is not applied here. SetGuide() runs later as a LoadCommond callback and routes
        // the group to the wait that suits it.
        new LoadCommond(new LoadFunc(SetGuide));
    }

    /// <summary>
    /// Callback that waits on the main screen. While MainManager's panel is missing or inactive, it
    /// returns false and applies nothing.
    /// </summary>
    private bool GetRolePosition()
    {
        if (MainManager.Get().m_Broad == null || (MainManager.Get().m_Broad != null && !MainManager.Get().m_Broad.gameObject.active))
            return false;
        
        // Step 2 of these twelve groups is applied only once MainBroad.s_bCurFuncAreaState is
        // true. Every other step of these groups, and every step of all other groups, is applied
        // as soon as the main panel is active.
        if (m_CurItem.m_iGroup == 20 || m_CurItem.m_iGroup == 22 || m_CurItem.m_iGroup == 26 || m_CurItem.m_iGroup == 27 || m_CurItem.m_iGroup == 28 ||
            m_CurItem.m_iGroup == 30 || m_CurItem.m_iGroup == 32 || m_CurItem.m_iGroup == 38 || m_CurItem.m_iGroup == 39 || m_CurItem.m_iGroup == 35 ||
            m_CurItem.m_iGroup == 19 || m_CurItem.m_iGroup == 31)
        {
            if (m_CurItem.m_iIndex == 2)
            {
                //判断一下按钮是否出来，如果没出来返回false
                if (!MainBroad.s_bCurFuncAreaState)
                    return false;
                else
                {
                    // Returns true only after SetGuide(int) has filled the record and shown the
                    // panel.
                    SetGuide(m_CurItem.m_iGroup);
                    return true;
                }
            }
        }
        SetGuide(m_CurItem.m_iGroup);
        return true;
    }

    //设置提示
    private bool SetGuide()
    {
        //查看按钮是否开启
        if (m_CurItem.m_iGroup == 8 || m_CurItem.m_iGroup == 15 || m_CurItem.m_iGroup == 24 || m_CurItem.m_iGroup == 18 || m_CurItem.m_iGroup == 14 ||
            m_CurItem.m_iGroup == 36 || m_CurItem.m_iGroup == 33 || m_CurItem.m_iGroup == 29 || m_CurItem.m_iGroup == 40 || m_CurItem.m_iGroup == 37)
        {
            // These ten groups are the same ones Guide opens a module for at step 1 or 2. Here
            // they wait in TickLoad until their module's function button is open.
            new LoadCommond(new LoadFunc(TickLoad));
            return true;
        }
        else
        {
            // All other groups wait in GetRolePosition for the main panel. Both branches return
            // true, so this routing callback itself always completes on its first call.
            new LoadCommond(new LoadFunc(GetRolePosition));
            return true;
        }
    }

    //查看按钮是否开启
    private bool TickLoad()
    {
        //查看按钮有没有开启
        EM_MODULES eModule = MainManager.Get().GetModuleByNewComerID(m_CurItem.m_iGroup);
        // A group with no module mapping (EM_NONE) makes this callback return false on every call,
        // so TickLoad never applies its step.
        if (eModule != EM_MODULES.EM_NONE)
        {
            // A closed function button also returns false. Only an open button lets the step
            // through.
            if (MainManager.Get().FunctionButtonIsOpen(eModule))
            {
                //当前为开启状态
                if (m_CurItem.m_iIndex == 2)
                {
                    //判断一下按钮是否出来，如果没出来返回false
                    if (!MainBroad.s_bCurFuncAreaState)
                        return false;
                }
                // Step 2 additionally needs the function area to be shown, as in GetRolePosition.
                // Other steps are applied as soon as the button is open.
                SetGuide(m_CurItem.m_iGroup);
                return true;
            }
            else
            {
                return false;
            }
        }
        return false;
    }

    /// <summary>
    /// Applies the current step: the argument selects the per-group method, and that method reads
    /// the step from m_CurItem.m_iIndex. Show(true) then runs even for a group with no case, in
    /// which case the panel gets the record as Clear and Guide left it.
    /// </summary>
    private void SetGuide(int mGroup)
    {
        // ShopBuy has no content for step 1 (its case 1 is empty), so a step 1 of group 18 that
        // gets this far moves to step 2 before dispatch.
        if (m_CurItem.m_iIndex == 1 && m_CurItem.m_iGroup == 18)
            m_CurItem.m_iIndex = 2;
            
        // Several methods are shared and take a variant number. AcceptTask serves groups 1, 6, 9,
        // 11 and 16; GetTaskWard serves 2, 7 and 12; ChangeSence serves 3, 10 and 17; Intensify
        // serves 8 and 20; Click_General serves 14 and 22; GoOutToBattle serves 15 and 23; and
        // Refining serves 27 and 31.
        switch (mGroup)
        {
            case 1:                     //新手任务
                AcceptTask(1);
                break;
            case 2:
                GetTaskWard(1);
                break;
            case 3:
                ChangeSence(1);
                break;
            case 4:
                EniterCopyScene_Skill();
                break;
            case 5:
                MapGradeaward();
                break;
            case 8:
                Intensify(1);                           //强化
                break;
            case 6:
                AcceptTask(2);                          //支线任务
                break;
            case 7:
                GetTaskWard(2);
                break;
            case 10:
                ChangeSence(2);                         //场景切换
                break;

            case 9:                     //日常任务
                AcceptTask(3);
                break;


            case 13:                    //签到
                SignIn();
                break;
            case 14:                    //点将
                Click_General(1);
                break;
            case 15:                    //伙伴出战
                GoOutToBattle(1);
                break;

            case 11:                    //每周任务
                AcceptTask(4);
                break;
            case 12:
                GetTaskWard(4);
                break;
            case 17:
                ChangeSence(3);                         //场景切换
                break;

            case 16:                    //成长任务
                AcceptTask(5);
                break;

            case 18:                    //商品购买
                ShopBuy();
                break;

            case 19:                    //礼包使用
                UseNewGifts();
                break;

            case 20:                    //强化伙伴
                Intensify(2);
                break;

            case 21:                    //充值
                ChongZhi();
                break;
            case 22:                    //诸葛亮加点
                Click_General(2);
                break;
            case 23:                    //诸葛亮出战引导
                GoOutToBattle(2);
                break;

            case 24:                    //技能点
                PutOnSkill();
                break;

            case 31:                    //精练伙伴
                Refining(2);
                break;
            case 25:                    //开始战斗
                Fight();
                break;

            case 26:                    //伙伴招募
                OpenPartner();
                break;
            case 27:                    //精炼礼包
                Refining(1);
                break;
            case 28:                    //进入精炼商店
                ShopRefinedGift();
                break;

            case 29:                    //天工炼化
                TianGong();
                break;
            case 30:                    //天工商店
                TianGongShop();
                break;
            case 32:                    //培养
                Train();
                break;
            case 33:                    //竞技
                JingJi();
                break;
            case 34:                    //元器商店
                YuanQiShop();
                break;

            case 36:                    //强化羽翼
                Wing();
                break;
            case 41:                    //扫荡引导
                EssenceCopy();
                break;
            case 37:                    //强化伙伴背包
                FaBao();
                break;
            case 38:                    //修炼
                LunHuiShiLian();
                break;

            case 40:                    //注灵符
                ZhuLing();
                break;
            case 35:                    //进入丹房         
                DanHouse();
                break;
            case 39:                    //开启新的法阵
                DiFu();
                break;
            case 42:                    //是否使用武将技引导
                BossUseSkill();
                break;
            case 43:                    //退出天工炼化引导
                QuitTianGong();
                break;
        }
        // Runs after the record is filled, so the panel's Set sees this step's values. For groups
        // from 4 upward at steps past 1, it also destroys the stick clone first.
        Show(true);
    }

    //退出天工炼化引导
    private void QuitTianGong()
    {
        // Group 43 has a single step. Any other step leaves the record with only the group and
        // step set by Guide.
        switch (m_CurItem.m_iIndex)
        {
            case 1:          
                m_CurItem.m_iCurKuangSize = 2;
                m_CurItem.m_bisRay = true;
                m_CurItem.m_bisForbid = false;
                m_CurItem.m_Pos = new Vector3(0, 0, -4);
                m_CurItem.m_ContentPos = new Vector3(-100, -150, -4);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(37073);
                m_CurItem.m_iDir = 3;
                break;
            default:
                break;
        }
    }

    //是否使用武将技引导
    private void BossUseSkill()
    {
        // Group 42 has one step with the same values as step 3 of group 4 in
        // EniterCopyScene_Skill, plus m_iCurKuangSize 2.
        switch (m_CurItem.m_iIndex)
        {
            case 1:          
                m_CurItem.m_iCurKuangSize = 2;
                m_CurItem.m_bisRay = true;
                m_CurItem.m_bisForbid = false;
                m_CurItem.m_Pos = new Vector3(0, 0, -4);
                m_CurItem.m_ContentPos = new Vector3(-80, 150, -4);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(37007);
                m_CurItem.m_iDir = 1;
                break;
            default:
                break;
        }
    }



    //开启新的法阵
    private void DiFu()
    {
        // Step 1 is the opening shared by most module groups: point (1.5,1.5,-3), text position
        // (-120,155,-5), dictionary text 12526 and direction 1. Step 2 uses the fixed point
        // (840,78) rather than a position read from the main panel. DanHouse repeats both steps
        // exactly.
        switch (m_CurItem.m_iIndex)
        {
            case 1:
                m_CurItem.m_iCurKuangSize = 2;
                m_CurItem.m_Pos = new Vector3(1.5f, 1.5f, -3);
                m_CurItem.m_ContentPos = new Vector3(-120, 155, -5);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(12526);
                m_CurItem.m_iDir = 1;
                break;
            case 2:
                m_CurItem.m_iCurKuangSize = 2;
                m_CurItem.m_bisRay = true;
                m_CurItem.m_Pos = new Vector3(840, 78, -3);
                m_CurItem.m_ContentPos = new Vector3(-80, 150, -5);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(37047);
                m_CurItem.m_iDir = 1;
                break;
            case 3:
                m_CurItem.m_bisRay = true;
                m_CurItem.m_Pos = new Vector3(150, 190, -2);
                m_CurItem.m_ContentPos = new Vector3(180, -150, -4);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(37061);
                break;
            case 4:
                // Step 4 switches m_iCurKuangSize to 1 and clears m_bisForbid. It is the only step
                // of group 39 that clears m_bisForbid.
                m_CurItem.m_iCurKuangSize = 1;
                m_CurItem.m_bisForbid = false;
                m_CurItem.m_Pos = new Vector3(2, 5, -4);
                m_CurItem.m_ContentPos = new Vector3(-100, -120, -4);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(37062);
                break;
            default:
                break;
        }
    }

    //进入丹房
    private void DanHouse()
    {
        // Steps 1 and 2 match DiFu. Step 4, the last of group 35, clears m_bisForbid.
        switch (m_CurItem.m_iIndex)
        {
            case 1:
                m_CurItem.m_iCurKuangSize = 2;
                m_CurItem.m_Pos = new Vector3(1.5f, 1.5f, -3);
                m_CurItem.m_ContentPos = new Vector3(-120, 155, -5);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(12526);
                m_CurItem.m_iDir = 1;
                break;
            case 2:
                m_CurItem.m_iCurKuangSize = 2;
                m_CurItem.m_bisRay = true;
                m_CurItem.m_Pos = new Vector3(840, 78, -3);
                m_CurItem.m_ContentPos = new Vector3(-80, 150, -5);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(37047);
                m_CurItem.m_iDir = 1;
                break;
            case 3:
                m_CurItem.m_bisRay = true;
                m_CurItem.m_Pos = new Vector3(-92, 190, -4);
                m_CurItem.m_ContentPos = new Vector3(0, -160, -4);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(37064);
                break;
            case 4:
                m_CurItem.m_bisForbid = false;
                m_CurItem.m_Pos = new Vector3(0, 0, -4);
                m_CurItem.m_ContentPos = new Vector3(0, -160, -4);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(37065);
                break;
            default:
                break;
        }
    }

    //注灵符
    private void ZhuLing()
    {
        // Group 40's step 1 leaves m_iCurKuangSize as Clear set it, unlike DiFu and DanHouse.
        switch (m_CurItem.m_iIndex)
        {
            case 1:
                m_CurItem.m_Pos = new Vector3(1.5f, 1.5f, -3);
                m_CurItem.m_ContentPos = new Vector3(-120, 155, -5);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(12526);
                m_CurItem.m_iDir = 1;
                break;
            case 2:
                // Step 2 points next to the live ZhuLing button: its x plus 135, keeping the
                // button's own y. With no main panel the point becomes (135,0,-3).
                Vector3 pos = Vector3.zero;
                if(MainManager.Get().m_Broad != null)
                {
                    pos = MainManager.Get().m_Broad.GetZhuLingPosition();
                }
                m_CurItem.m_bisRay = true;
                m_CurItem.m_Pos = new Vector3(pos.x + 135, pos.y, -3);
                m_CurItem.m_ContentPos = new Vector3(-80, 150, -5);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(37063);
                m_CurItem.m_iDir = 1;
                break;
            case 3:
                // Step 3 reuses text 37063 from step 2 but moves the text to (200,-30) and clears
                // m_bisForbid.
                m_CurItem.m_bisForbid = false;
                m_CurItem.m_Pos = new Vector3(0, 0, -3);
                m_CurItem.m_ContentPos = new Vector3(200, -30, -4);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(37063);
                m_CurItem.m_iDir = 1;
                break;
            default:
                break;
        }
    }

    //修炼
    private void LunHuiShiLian()
    {
        // Group 38 has three steps. Step 2 uses the fixed point (840,78) shared with DiFu and
        // DanHouse, without setting m_iCurKuangSize.
        switch (m_CurItem.m_iIndex)
        {
            case 1:
                m_CurItem.m_Pos = new Vector3(1.5f, 1.5f, -3);
                m_CurItem.m_ContentPos = new Vector3(-120, 155, -5);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(12526);
                m_CurItem.m_iDir = 1;
                break;
            case 2:
                m_CurItem.m_bisRay = true;
                m_CurItem.m_Pos = new Vector3(840, 78, -3);
                m_CurItem.m_ContentPos = new Vector3(-80, 150, -5);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(37047);
                m_CurItem.m_iDir = 1;
                break;
            case 3:
                m_CurItem.m_bisRay = true;
                m_CurItem.m_Pos = new Vector3(28, 190, -4);
                m_CurItem.m_ContentPos = new Vector3(180, -150, -4);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(37060);
                break;
            default:
                break;
        }
    }

    //法宝
    private void FaBao()
    {
        switch(m_CurItem.m_iIndex)
        {
            case 1:
                // Step 1 of group 37 also clears the private IsEssenceCopy flag set by group 41.
                IsEssenceCopy = false;
                m_CurItem.m_Pos = new Vector3(1.5f, 1.5f, -3);
                m_CurItem.m_ContentPos = new Vector3(-120, 155, -5);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(12526);
                m_CurItem.m_iDir = 1;
                break;
            case 2:
                // Before pointing at the role button, the partner-box notice timer in
                // BubbleManager is reset.
                BubbleManager.Get().ReSetOpenPartnerBoxNoticeTime();
                Vector3 pos = Vector3.zero;
                if (MainManager.Get().m_Broad != null)
                {
                    pos = MainManager.Get().m_Broad.GetRolePosition();
                }
                // Uses only the button's x plus 135 and forces y to 0. For example, a role button
                // at (300,40) gives the point (435,0,-3).
                m_CurItem.m_Pos = new Vector3(pos.x + 135, 0, -3);
                m_CurItem.m_ContentPos = new Vector3(0, 150, -5);
                m_CurItem.m_bisRay = true;
                m_CurItem.m_sContent = GameUI.Get().GetDicText(37011);
                m_CurItem.m_iDir = 1;
                break;
            case 3:
                m_CurItem.m_Pos = new Vector3(0, 0, -4);
                m_CurItem.m_ContentPos = new Vector3(170, -50, -4);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(37066);
                break;
            case 4:
                m_CurItem.m_Pos = new Vector3(1f, 1f, -4);
                m_CurItem.m_ContentPos = new Vector3(-134, 90, -4);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(37067);
                break;
            case 5:
                m_CurItem.m_bisForbid = false;
                m_CurItem.m_Pos = new Vector3(1f, 1f, -4);
                m_CurItem.m_ContentPos = new Vector3(-134, 90, -4);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(37068);
                break;
            default:
                break;
        }
    }

    //精英副本扫荡
    private void EssenceCopy()
    {
        switch (m_CurItem.m_iIndex)
        {
            case 1:
                // Sets both the public m_IsEssenceCopy and the private IsEssenceCopy. Step 4
                // clears only the private flag, and nothing in this class clears the public one.
                m_IsEssenceCopy = true;
                m_CurItem.m_Pos = new Vector3(0, 0, -3);
                m_CurItem.m_ContentPos = new Vector3(-100, -150, -3);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(37057);
                m_CurItem.m_iDir = 3;
                IsEssenceCopy = true;
                break;
            case 2:
                m_CurItem.m_Pos = new Vector3(225, -150, -9);
                m_CurItem.m_ContentPos = new Vector3(4.6f, 103.4f, -4);
                m_CurItem.m_bisRay = true;
                m_CurItem.m_sContent = GameUI.Get().GetDicText(37003);
                break;
            case 3:
                m_CurItem.m_bisForbid = false;
                m_CurItem.m_bisOnce = false;
                // Step 3 clears m_bisForbid and m_bisOnce, sets m_bisForbid1 and sets
                // m_iCurShouSize to 0. It is the only step here that sets m_bisForbid1.
                m_CurItem.m_bisForbid1 = true;
                m_CurItem.m_Pos = new Vector3(-370, -21.3f, -9);
                m_CurItem.m_ContentPos = new Vector3(209, -38, -4);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(37074);
                m_CurItem.m_iCurShouSize = 0;
                // The 3-second panel timer and the LoadEssenceCopy callback are started only when
                // the panel exists. Without it, the step still shows through Show(true) but
                // nothing is queued.
                if (m_Broad)
                {
                    m_Broad.ReSetTimer(3);
                    new LoadCommond(new LoadFunc(m_Broad.LoadEssenceCopy));
                }
                break;
            case 4:
                m_CurItem.m_bisForbid = false;
                IsEssenceCopy = false;
                m_CurItem.m_iCurShouSize = 2;
                m_CurItem.m_Pos = new Vector3(356, -80, -9);
                m_CurItem.m_ContentPos = new Vector3(30, 80, -4);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(37072);
                break;
            default:
                break;
        }
    }

    //强化翅膀
    private void Wing()
    {
        // Group 36 has no step 3, so a request for it shows the record with only group and step
        // set. Step 2 reads the live wing button position and sets y to 0.
        switch (m_CurItem.m_iIndex)
        {
            case 1:
                m_CurItem.m_Pos = new Vector3(1.5f, 1.5f, -3);
                m_CurItem.m_ContentPos = new Vector3(-120, 155, -5);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(12526);
                m_CurItem.m_iDir = 1;
                break;
            case 2:
                Vector3 pos = Vector3.zero;
                if (MainManager.Get().m_Broad != null)
                {
                    pos = MainManager.Get().m_Broad.GetWingPosition();
                }
                m_CurItem.m_Pos = new Vector3(pos.x + 135, 0, -3);
                m_CurItem.m_ContentPos = new Vector3(0, 150, -5);
                m_CurItem.m_bisRay = true;
                m_CurItem.m_sContent = GameUI.Get().GetDicText(37055);
                m_CurItem.m_iDir = 1;
                break;
            case 4:
                m_CurItem.m_Pos = new Vector3(1f, 1f, -4);
                m_CurItem.m_ContentPos = new Vector3(-125, -80, -4);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(37056);
                break;
            default:
                break;
        }
    }

    //元器商店
    private void YuanQiShop()
    {
        // Group 34 has a single step. It is in Guide's skip list, so step 1 is never moved to 2.
        switch (m_CurItem.m_iIndex)
        {
            case 1:
                m_CurItem.m_bisRay = true;
                m_CurItem.m_Pos = new Vector3(-440, 0 , -4);
                m_CurItem.m_ContentPos = new Vector3(190, 250, -4);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(37054);
                break;

            default:
                break;
        }
    }

    //竞技场
    private void JingJi()
    {
        // Step 2 uses the fixed point (840,165) with direction 3. Step 3 clears m_bisForbid.
        switch (m_CurItem.m_iIndex)
        {
            case 1:
                m_CurItem.m_Pos = new Vector3(1.5f, 1.5f, -3);
                m_CurItem.m_ContentPos = new Vector3(-120, 155, -5);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(12526);
                m_CurItem.m_iDir = 1;
                break;
            case 2:
                m_CurItem.m_bisRay = true;
                m_CurItem.m_Pos = new Vector3(840, 165, -3);
                m_CurItem.m_ContentPos = new Vector3(-180, 10, -5);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(37052);
                m_CurItem.m_iDir = 3;
                break;
            case 3:
                m_CurItem.m_bisRay = true;
                m_CurItem.m_bisForbid = false;
                m_CurItem.m_Pos = new Vector3(375, 160, -4);
                m_CurItem.m_ContentPos = new Vector3(-160, -40, -4);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(37053);
                break;

            default:
                break;
        }
    }

    //培养
    private void Train()
    {
        // Step 2 matches OpenPartner's step 2 (partner button x plus 135, y 0, text 37020) with
        // m_iCurKuangSize 2 added. Steps 3 and 4 share text 37051, and steps 4 and 5 both clear
        // m_bisForbid.
        switch (m_CurItem.m_iIndex)
        {
            case 1:
                m_CurItem.m_iCurKuangSize = 2;
                m_CurItem.m_Pos = new Vector3(1.5f, 1.5f, -3);
                m_CurItem.m_ContentPos = new Vector3(-120, 155, -5);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(12526);
                m_CurItem.m_iDir = 1;
                break;
            case 2:
                m_CurItem.m_iCurKuangSize = 2;
                Vector3 pos = Vector3.zero;
                if(MainManager.Get().m_Broad != null)
                {
                    pos = MainManager.Get().m_Broad.GetPartnerPosition();
                }
                m_CurItem.m_Pos = new Vector3(pos.x + 135, 0, -3);
                m_CurItem.m_ContentPos = new Vector3(0, 150, -5);
                m_CurItem.m_bisRay = true;
                m_CurItem.m_sContent = GameUI.Get().GetDicText(37020);
                m_CurItem.m_iDir = 1;
                break;
            case 3:
                m_CurItem.m_Pos = new Vector3(0, 0, -4);
                m_CurItem.m_ContentPos = new Vector3(-60, 150, -4);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(37051);
                m_CurItem.m_iDir = 1;
                break;
            case 4:
                m_CurItem.m_bisForbid = false;
                m_CurItem.m_Pos = new Vector3(0, 0, -4);
                m_CurItem.m_ContentPos = new Vector3(-134, 90, -4);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(37051);
                m_CurItem.m_iDir = 1;
                break;
            case 5:
                m_CurItem.m_bisForbid = false;
                m_CurItem.m_Pos = new Vector3(0, 0, -4);
                m_CurItem.m_ContentPos = new Vector3(-134, 90, -4);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(37070);
                m_CurItem.m_iDir = 1;
                break;
            default:
                break;
        }
    }

    // 天工商店
    private void TianGongShop()
    {
        // Same opening as DiFu, except step 2's fixed point is (840,75). Step 4 clears
        // m_bisForbid.
        switch (m_CurItem.m_iIndex)
        {
            case 1:
                m_CurItem.m_iCurKuangSize = 2;
                m_CurItem.m_Pos = new Vector3(1.5f, 1.5f, -3);
                m_CurItem.m_ContentPos = new Vector3(-120, 155, -5);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(12526);
                m_CurItem.m_iDir = 1;
                break;
            case 2:
                m_CurItem.m_iCurKuangSize = 2;
                m_CurItem.m_bisRay = true;
                m_CurItem.m_Pos = new Vector3(840, 75, -3);
                m_CurItem.m_ContentPos = new Vector3(-80, 150, -5);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(37047);
                m_CurItem.m_iDir = 1;
                break;
            case 3:
                m_CurItem.m_Pos = new Vector3(0, 0, -4);
                m_CurItem.m_ContentPos = new Vector3(-100, -90, -4);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(37049);
                break;
            case 4:
                m_CurItem.m_bisForbid = false;
                m_CurItem.m_Pos = new Vector3(1.5f, 1.5f, -4);
                m_CurItem.m_ContentPos = new Vector3(160, 50, -4);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(37050);
                break;
            default:
                break;
        }
    }

    //天工炼化
    private void TianGong()
    {
        // Steps 1 and 2 also set m_iCurShouSize 2. Step 3 switches m_iCurKuangSize to 1.
        switch(m_CurItem.m_iIndex)
        {
            case 1:
                m_CurItem.m_iCurKuangSize = 2;
                m_CurItem.m_iCurShouSize = 2;
                m_CurItem.m_Pos = new Vector3(1.5f, 1.5f, -3);
                m_CurItem.m_ContentPos = new Vector3(-120, 155, -5);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(12526);
                m_CurItem.m_iDir = 1;
                break;
            case 2:
                m_CurItem.m_iCurKuangSize = 2;
                m_CurItem.m_iCurShouSize = 2;
                m_CurItem.m_bisRay = true;
                m_CurItem.m_Pos = new Vector3(840, 75, -3);
                m_CurItem.m_ContentPos = new Vector3(-80, 150, -5);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(37047);
                m_CurItem.m_iDir = 1;
                break;
            case 3:
                m_CurItem.m_Pos = new Vector3(2, 5, -4);
                m_CurItem.m_ContentPos = new Vector3(0, -200, -4);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(37048);
                m_CurItem.m_iCurKuangSize = 1;
                break;
            default:
                break;
        }
    }

    //精炼礼包
    private void ShopRefinedGift()
    {
        // Step 2 matches ShopBuy's step 2, pointing at the shop button's x with no offset, but
        // without setting m_IsShopBug.
        switch(m_CurItem.m_iIndex)
        {
            case 1:
                m_CurItem.m_Pos = new Vector3(1.5f, 1.5f, -3);
                m_CurItem.m_ContentPos = new Vector3(-120, 155, -5);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(12526);
                m_CurItem.m_iDir = 1;
                break;
            case 2:
                Vector3 pos = Vector3.zero;
                if(MainManager.Get().m_Broad != null)
                    pos = MainManager.Get().m_Broad.GetShopPosition();
                m_CurItem.m_bisRay = true;
                m_CurItem.m_Pos = new Vector3(pos.x, 0, -3);
                m_CurItem.m_ContentPos = new Vector3(-80, 150, -5);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(37023);
                m_CurItem.m_iDir = 1;
                break;
            case 3:
                m_CurItem.m_Pos = new Vector3(0, 0, -4);
                m_CurItem.m_ContentPos = new Vector3(50, 100, -4);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(37046);
                break;
            default:
                break;
        }
    }

    //精练伙伴
    private void Refining(int iwho)
    {
        // Steps 1 to 4 are the same for both variants. iwho is checked only at step 5.
        switch(m_CurItem.m_iIndex)
        {
            case 1:
                // IsRefingGift is set at steps 1 and 2 and never cleared in this class.
                IsRefingGift = true;
                m_CurItem.m_iCurKuangSize = 2;
                m_CurItem.m_iCurShouSize = 2;
                m_CurItem.m_Pos = new Vector3(1.5f, 1.5f, -3);
                m_CurItem.m_ContentPos = new Vector3(-120, 155, -5);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(12526);
                m_CurItem.m_iDir = 1;
                break;
            case 2:
                IsRefingGift = true;
                m_CurItem.m_iCurKuangSize = 2;
                m_CurItem.m_iCurShouSize = 2;
                // Leaving step 2 clears m_bIsPantner, which OpenPartner's step 4 sets.
                m_bIsPantner = false;
                Vector3 pos = Vector3.zero;
                if(MainManager.Get().m_Broad != null)
                    pos = MainManager.Get().m_Broad.GetRolePosition();
                m_CurItem.m_bisRay = true;
                // Role button x plus 135 with y 0. With no main panel the point is (135,0,-3).
                m_CurItem.m_Pos = new Vector3(pos.x + 135, 0, -3);
                m_CurItem.m_ContentPos = new Vector3(80, 150, -5);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(37011);
                m_CurItem.m_iDir = 1;
                break;
            case 3:
                m_CurItem.m_Pos = new Vector3(0, 0, -4);
                m_CurItem.m_ContentPos = new Vector3(180, 0, -4);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(37021);
                break;
            case 4:
                m_CurItem.m_Pos = new Vector3(0, 0, -4);
                m_CurItem.m_ContentPos = new Vector3(-180, -200, -4);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(37043);
                m_CurItem.m_iDir = 3;
                break;
            case 5:
                // Only group 27 (iwho 1) clears m_bisForbid at step 5. Group 31 keeps the value
                // Clear gave it until steps 6 and 7.
                if (iwho == 1)
                {
                    m_CurItem.m_bisForbid = false;
                }
                m_CurItem.m_Pos = new Vector3(0, 0, -4);
                m_CurItem.m_ContentPos = new Vector3(180, -7, -4);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(37012);
                break;
            case 6:
                m_CurItem.m_bisForbid = false;
                m_CurItem.m_Pos = new Vector3(0, 0, -4);
                m_CurItem.m_ContentPos = new Vector3(180, 60, -4);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(37044);
                break;
            case 7:
                m_CurItem.m_bisForbid = false;
                m_CurItem.m_Pos = new Vector3(1.5f, 1.5f, -4);
                m_CurItem.m_ContentPos = new Vector3(-180, -50, -4);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(37045);
                break;
            default:
                break;
        }
    }

    //伙伴招募
    private void OpenPartner()
    {
        // Steps 2 and 3 point at the partner button and then at a fixed window point. Step 4
        // starts a timed close.
        switch(m_CurItem.m_iIndex)
        {
            case 1:
                m_CurItem.m_Pos = new Vector3(1.5f, 1.5f, -3);
                m_CurItem.m_ContentPos = new Vector3(-120, 155, -5);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(12526);
                m_CurItem.m_iDir = 1;
                break;
            case 2:
                Vector3 pos = Vector3.zero;
                if(MainManager.Get().m_Broad != null)
                {
                    pos = MainManager.Get().m_Broad.GetPartnerPosition();
                }
                m_CurItem.m_Pos = new Vector3(pos.x + 135, 0, -3);
                m_CurItem.m_ContentPos = new Vector3(0, 150, -5);
                m_CurItem.m_bisRay = true;
                m_CurItem.m_sContent = GameUI.Get().GetDicText(37020);
                m_CurItem.m_iDir = 1;
                break;
            case 3:
                m_CurItem.m_Pos = new Vector3(0, 0, -4);
                m_CurItem.m_ContentPos = new Vector3(170, -50, -4);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(37021);
                break;
            case 4:
                // m_bIsPantner stays true until LoadOpenPartner finishes or Refining's step 2
                // clears it.
                m_bIsPantner = true;
                m_CurItem.m_Pos = new Vector3(772, 22.5f, -4);
                m_CurItem.m_ContentPos = new Vector3(-181, -84, -4);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(37079);
                m_CurItem.m_iCurShouSize = 0;
                // The 2-second timer and the close callback start only when the panel exists.
                // LoadOpenPartner relies on this, because it reads m_Broad without a null check.
                if (m_Broad)
                {
                    m_Broad.ReSetTimer(2);
                    new LoadCommond(new LoadFunc(LoadOpenPartner));
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Timer-driven close for OpenPartner's step 4. It returns false while the panel's m_fTimer is
    /// still positive. After that it clears m_bIsPantner, hides the guide and calls
    /// ForbidOperate.ForbidOtherOperate(false,false), then returns true.
    /// </summary>
    private bool LoadOpenPartner()
    {
        //加载成功的回调函数
        if (m_Broad.m_fTimer > 0)
        {
            return false;
        }
        else
        {
            m_bIsPantner = false;
            NewComerGuideManager.Get().Show(false);
            ForbidOperate.Get().ForbidOtherOperate(false, false);
            return true;
        }
    }
    //开始战斗
    private void Fight()
    {
        // Group 25 has a single step that clears m_bisForbid and uses direction 3.
        switch(m_CurItem.m_iIndex)
        {
            case 1:
                m_CurItem.m_bisForbid = false;
                m_CurItem.m_Pos = new Vector3(0, 0, -4);
                m_CurItem.m_ContentPos = new Vector3(-80, 100, -4);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(37042);
                m_CurItem.m_iDir = 3;
                break;

            default:
                break;
        }
    }

    //伙伴出战
    private void GoOutToBattle(int curPartner)
    {
        // Variant 1 is group 15 and variant 2 is group 23. Only group 15 sets m_IsDisPatchpartner,
        // at steps 1 and 2.
        switch(m_CurItem.m_iIndex)
        {
            case 1:
                if (curPartner == 1)
                {
                    m_IsDisPatchpartner = true;
                }

                m_CurItem.m_Pos = new Vector3(1.5f, 1.5f, -3);
                m_CurItem.m_ContentPos = new Vector3(-120, 155, -5);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(12526);
                m_CurItem.m_iDir = 1;
                break;
            case 2:
                if (curPartner == 1)
                {
                    m_IsDisPatchpartner = true;
                }
                Vector3 pos = Vector3.zero;
                if(MainManager.Get().m_Broad != null)
                {
                    pos = MainManager.Get().m_Broad.GetPartnerPosition();
                }
                // Group 23 points next to the partner button (x plus 135). Group 15 uses the fixed
                // x 760. Both keep the button's y, so with no main panel group 15 gets (760,0,-3).
                if (curPartner == 2)
                {
                    m_CurItem.m_Pos = new Vector3(pos.x + 135, pos.y, -3);
                    m_CurItem.m_ContentPos = new Vector3(-80, 150, -5);
                }
                else
                {
                    m_CurItem.m_Pos = new Vector3(760, pos.y, -3);
                    m_CurItem.m_ContentPos = new Vector3(0, 150, -5);
                }
                m_CurItem.m_bisRay = true;
                m_CurItem.m_sContent = GameUI.Get().GetDicText(37020);
                m_CurItem.m_iDir = 1;
                break;
            case 3:
                m_CurItem.m_Pos = new Vector3(0, 0, -4);
                m_CurItem.m_ContentPos = new Vector3(170, -50, -4);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(37021);
                break;
            case 4:
                m_CurItem.m_iCurShouSize = 0;
                m_CurItem.m_Pos = new Vector3(5, 275, -4);
                m_CurItem.m_ContentPos = new Vector3(-210, -25, -4);
                // Step 4 picks text 37077 for group 15 and 37078 for group 23. Everything else
                // about the step is the same for both.
                if(curPartner == 1)
                {
                    m_CurItem.m_sContent = GameUI.Get().GetDicText(37077);
                }
                else
                {
                    m_CurItem.m_sContent = GameUI.Get().GetDicText(37078);
                }
                // Starts a 2.5-second timer and queues the panel's LoadGoOutToBattle callback,
                // only when the panel exists.
                if (m_Broad)
                {
                    m_Broad.ReSetTimer(2.5f);
                    new LoadCommond(new LoadFunc(m_Broad.LoadGoOutToBattle));
                }
                break;
            case 5:
                m_CurItem.m_iCurShouSize = 2;
                m_CurItem.m_Pos = new Vector3(0, 0, -4);
                // Step 5 is the only step that sets m_KuangScale, to (133,70).
                m_CurItem.m_KuangScale = new Vector3(133, 70, 1);
                m_CurItem.m_ContentPos = new Vector3(-134, -110, -4);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(37022);
                break;
            default:
                break;
        }
    }

     

    // 商品购买
    private void ShopBuy()
    {
        // SetGuide(int) moves step 1 of group 18 to step 2, so the empty case 1 is not reached
        // through Guide.
        switch (m_CurItem.m_iIndex)
        {
            case 1:
                break;
            case 2:
                // m_IsShopBug is set at step 2 and never cleared in this class.
                m_IsShopBug = true;
                Vector3 pos = Vector3.zero;
                if (MainManager.Get().m_Broad != null)
                {
                    pos = MainManager.Get().m_Broad.GetShopPosition();
                }
                m_CurItem.m_bisRay = true;
                m_CurItem.m_Pos = new Vector3(pos.x, 0, -3);
                m_CurItem.m_ContentPos = new Vector3(-80, 150, -5);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(37023);
                m_CurItem.m_iDir = 1;
                break;
            case 3:
                m_CurItem.m_Pos = new Vector3(0, 1, -4);
                m_CurItem.m_ContentPos = new Vector3(180, 70, -4);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(37024);
                break;
            case 4:
                m_CurItem.m_Pos = new Vector3(1.5f, 1.5f, -4);
                m_CurItem.m_ContentPos = new Vector3(84.5f, -125, -4);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(37031);
                break;
            case 5:
                m_CurItem.m_Pos = new Vector3(430, 292, -4);
                m_CurItem.m_ContentPos = new Vector3(-190, -70, -4);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(37014);
                m_CurItem.m_iDir = 3;
                break;
            default:
                break;
        }
    }

    //充值
    private void ChongZhi()
    {
        // Group 21 has one step and is the only one that uses direction 2.
        switch (m_CurItem.m_iIndex)
        {
            case 1:
                m_CurItem.m_Pos = new Vector3(0, 0, -3);
                m_CurItem.m_ContentPos = new Vector3(50, -150, -5);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(37032);
                m_CurItem.m_iDir = 2;
                break;
            default:
                break;
        }
    }

    //接任务
    private void AcceptTask(int curAcceptTask)
    {
        // The task variant does not change any value, so all five task groups get the same two
        // steps.
        switch (m_CurItem.m_iIndex)
        {
            case 1:
                m_CurItem.m_Pos = new Vector3(60, -44, -4);
                m_CurItem.m_bisRay = true;
                m_CurItem.m_ContentPos = new Vector3(78, 82, -4);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(37000);
                // Step 1 also starts the task tracker animation through GuideTask.
                GuideTask();
                break;
            case 2:
                m_CurItem.m_Pos = new Vector3(258, -200, -4);
                m_CurItem.m_bisRay = true;
                m_CurItem.m_ContentPos = new Vector3(100, 80, -4);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(37001);
                break;
            default:
                break;
        }
    }

    //领取任务奖励
    private void GetTaskWard(int curGetTaskWard)
    {
        // Groups 2, 7 and 12 share one step. The variant number does not change it.
        switch (m_CurItem.m_iIndex)
        {
            case 1:
                m_CurItem.m_Pos = new Vector3(265, -196, -4);
                m_CurItem.m_bisRay = true;
                m_CurItem.m_ContentPos = new Vector3(100, 80, -4);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(37002);
                break;
            default:
                break;
        }
    }

    //佩戴技能
    private void PutOnSkill()
    {
        // Step 2 points at the skill button's x plus 135 with direction 0. Steps 3 and 4 use fixed
        // points in the opened window.
        switch(m_CurItem.m_iIndex)
        {
            case 1:
                m_CurItem.m_Pos = new Vector3(1.5f, 1.5f, -3);
                m_CurItem.m_ContentPos = new Vector3(-120, 155, -5);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(12526);
                m_CurItem.m_iDir = 1;
                break;
            case 2:
                Vector3 pos = Vector3.zero;
                if(MainManager.Get().m_Broad != null)
                {
                    pos = MainManager.Get().m_Broad.GetSkillPosition();
                }
                m_CurItem.m_bisRay = true;
                m_CurItem.m_Pos = new Vector3(pos.x + 135, 0, -3);
                m_CurItem.m_ContentPos = new Vector3(120, 155, -5);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(37028);
                m_CurItem.m_iDir = 0;
                break;
            case 3:
                m_CurItem.m_Pos = new Vector3(0, 0, -4);
                m_CurItem.m_bisRay = true;
                m_CurItem.m_ContentPos = new Vector3(170, -120, -4);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(37029);
                break;
            case 4:
                m_CurItem.m_Pos = new Vector3(0, 0, -4);
                m_CurItem.m_bisRay = true;
                m_CurItem.m_ContentPos = new Vector3(160, -20, -4);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(37030);
                break;
            default:
                break;
        }
    }

    //场景传送
    private void ChangeSence(int curMap)
    {
        // Only group 10 (curMap 2) uses a different step 1 point (-288,70). Groups 3 and 17 share
        // (10.4,161.1). Step 2 is the same for all three groups.
        switch (m_CurItem.m_iIndex)
        {
            case 1:
                if (curMap == 2)
                {
                    m_CurItem.m_Pos = new Vector3(-288, 70, -9);
                    m_CurItem.m_ContentPos = new Vector3(200, -50, -4);
                }
                else
                {
                    m_CurItem.m_Pos = new Vector3(10.4f, 161.1f, -9);
                    m_CurItem.m_ContentPos = new Vector3(200, -50, -4);
                }
                m_CurItem.m_bisRay = true;
                m_CurItem.m_sContent = GameUI.Get().GetDicText(37003);
                break;
            case 2:
                m_CurItem.m_Pos = new Vector3(356, 83, -9);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(37004);
                m_CurItem.m_bisRay = true;
                m_CurItem.m_ContentPos = new Vector3(0, 78, -4);

                break;
            default:
                break;
        }
    }
    //副本进入
    private void EniterCopyScene_Skill()
    {
        // Step 1 of group 4 runs right after StickShow in Guide. It sets m_iCurKuangSize 0, a 150
        // by 150 m_Quandelta and direction 4.
        switch (m_CurItem.m_iIndex)
        {
            case 1:
                m_CurItem.m_iCurKuangSize = 0;
                m_CurItem.m_Pos = new Vector3(-250, -150, -4);
                m_CurItem.m_Quandelta = new Vector3(150, 150, 0);
                m_CurItem.m_ContentPos = new Vector3(0, 135, -4);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(37005);
                m_CurItem.m_iDir = 4;
                break;
            case 2:
                // Step 2 resets m_delta to zero and narrows m_Quandelta to 120 by 120.
                m_CurItem.m_bisRay = true;
                m_CurItem.m_iCurKuangSize = 2;
                m_CurItem.m_delta = Vector3.zero;
                m_CurItem.m_Quandelta = new Vector3(120, 120, 0);
                m_CurItem.m_Pos = new Vector3(0, 0, -4);
                m_CurItem.m_ContentPos = new Vector3(-80, 150, -4);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(37006);
                m_CurItem.m_iDir = 1;
                break;
            case 3:
                m_CurItem.m_bisRay = true;
                // Step 3 clears m_bisForbid, which ends group 4's sequence here.
                m_CurItem.m_bisForbid = false;
                m_CurItem.m_Pos = new Vector3(0, 0, -4);
                m_CurItem.m_ContentPos = new Vector3(-80, 150, -4);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(37007);
                m_CurItem.m_iDir = 1;
                break;
            default:
                break;
        }
    }

    //摇杆
    public void StickShow()
    {
        // Copies the live joystick's "Anchor" subtree so the guide can show a stick without
        // driving the real one.
        m_CurItem.m_gameObjStick = UnityEngine.Object.Instantiate(StickManager.Get().m_stickBroad.gameObject.transform.FindChild("Anchor").gameObject) as GameObject;
        m_CurItem.m_gameObjStick.name = "stick";
        // Object.Destroy takes effect at the end of the frame. The clone keeps the stick art but
        // loses StickScript and gains NewComerGuide_StickScript in its place.
        UnityEngine.Object.Destroy(m_CurItem.m_gameObjStick.transform.FindChild("Sprite (stick)").gameObject.GetComponent<StickScript>());
        m_CurItem.m_gameObjStick.AddComponent<NewComerGuide_StickScript>();
        // Without a panel, the clone stays where Instantiate put it, and the local position and
        // scale below apply in that space.
        if (m_Broad)
        {
            m_CurItem.m_gameObjStick.transform.parent = m_Broad.transform;
        }

        m_CurItem.m_gameObjStick.transform.localPosition = new Vector3(-70, -20, 0);
        m_CurItem.m_gameObjStick.transform.localScale = new Vector3(1, 1, 1);

        // Registers the clone under group 4, key 1, in the singleton's m_Dic. Add throws if key 1
        // is already present, and the lookup throws KeyNotFoundException if Init has not created
        // group 4.
        Get().m_Dic[4].Add(1, m_CurItem.m_gameObjStick);
    }

    //强化界面
    private void Intensify(int iwho)
    {
        // Variant 1 is group 8 and variant 2 is group 20. They differ at steps 2 to 4. Steps 5 to
        // 7 repeat the same values, and step 9 starts task tracking.
        switch (m_CurItem.m_iIndex)
        {
            case 1:
                m_CurItem.m_Pos = new Vector3(1.5f, 1.5f, -3);
                m_CurItem.m_ContentPos = new Vector3(-120, 155, -5);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(12526);
                m_CurItem.m_iDir = 1;
                break;
            case 2:
                {
                    Vector3 pos = Vector3.zero;
                    if (MainManager.Get().m_Broad != null)
                    {
                        pos = MainManager.Get().m_Broad.GetRolePosition();
                    }
                    m_CurItem.m_bisRay = true;
                    if (iwho == 1)//强化
                    {
                        // Group 8 offsets the role button x by 220 and group 20 by 135. For
                        // example, a button at x 500 gives 720 or 635, with y kept from the
                        // button.
                        m_CurItem.m_Pos = new Vector3(pos.x + 220, pos.y, -3);
                    }
                    else
                    {
                        m_CurItem.m_Pos = new Vector3(pos.x + 135, pos.y, -3);
                    }
                    m_CurItem.m_ContentPos = new Vector3(80, 150, -5);
                    m_CurItem.m_sContent = GameUI.Get().GetDicText(37011);
                    m_CurItem.m_iDir = 1;
                    break;
                }
            case 3:
                {
                    m_CurItem.m_Pos = new Vector3(0, 0, -4);
                    // At step 3, group 8 shows text 37012 and group 20 shows 37021. At step 4,
                    // group 20 moves on to 37012 while group 8 shows 37013.
                    if (iwho == 1)
                    {
                        m_CurItem.m_ContentPos = new Vector3(170, -7, -4);
                        m_CurItem.m_sContent = GameUI.Get().GetDicText(37012);
                    }
                    else
                    {
                        m_CurItem.m_ContentPos = new Vector3(180, 0, -4);
                        m_CurItem.m_sContent = GameUI.Get().GetDicText(37021);
                    }
                }
                break;
            case 4:
                {
                    if (iwho == 1)
                    {
                        m_CurItem.m_Pos = new Vector3(0, 0, -4);
                        m_CurItem.m_ContentPos = new Vector3(-180, 60, -4);
                        m_CurItem.m_sContent = GameUI.Get().GetDicText(37013);
                    }
                    else
                    {
                        m_CurItem.m_Pos = new Vector3(0, 0, -4);
                        m_CurItem.m_ContentPos = new Vector3(150, -7, -4);
                        m_CurItem.m_sContent = GameUI.Get().GetDicText(37012);
                    }
                    break;
                }
            case 5:
                {
                    m_CurItem.m_Pos = new Vector3(0, 0, -4);
                    m_CurItem.m_ContentPos = new Vector3(-180, 60, -4);
                    m_CurItem.m_sContent = GameUI.Get().GetDicText(37013);
                }
                break;
            case 6:
                {
                    m_CurItem.m_Pos = new Vector3(0, 0, -4);
                    m_CurItem.m_ContentPos = new Vector3(-180, 60, -4);
                    m_CurItem.m_sContent = GameUI.Get().GetDicText(37013);
                }
                break;
            case 7:
                {
                    m_CurItem.m_Pos = new Vector3(0, 0, -4);
                    m_CurItem.m_ContentPos = new Vector3(-180, 60, -4);
                    m_CurItem.m_sContent = GameUI.Get().GetDicText(37013);
                }
                break;
            case 8:
                {
                    m_CurItem.m_Pos = new Vector3(-3, -1.5f, -4);
                    m_CurItem.m_ContentPos = new Vector3(-150, -100, -4);
                    m_CurItem.m_sContent = GameUI.Get().GetDicText(37014);
                    m_CurItem.m_iDir = 3;
                }
                break;
            case 9:
                {
                    m_CurItem.m_Pos = new Vector3(75, -51, -4);
                    m_CurItem.m_bisRay = true;
                    m_CurItem.m_ContentPos = new Vector3(78, 82, -4);
                    m_CurItem.m_sContent = GameUI.Get().GetDicText(37000);

                    //开启任务追踪
                    GuideTask();
                }
                break;
            default:
                break;
        }
    }

    private void MapGradeaward()
    {
        switch (m_CurItem.m_iIndex)
        {
            case 1:
                m_CurItem.m_iCurKuangSize = 2;
                // Sets m_bisForbid to true explicitly, where other steps only clear it, with
                // m_iCurKuangSize 2 and direction 0.
                m_CurItem.m_bisForbid = true;
                m_CurItem.m_Pos = new Vector3(1, 1, -3);
                m_CurItem.m_ContentPos = new Vector3(200, 0, -5);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(37008);
                m_CurItem.m_iDir = 0;
                break;
            case 2:
                m_CurItem.m_Pos = new Vector3(0, 0, -4);
                m_CurItem.m_ContentPos = new Vector3(222, -100, -4);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(37009);
                break;
            case 3:
                m_CurItem.m_Pos = new Vector3(0, 0, -4);
                m_CurItem.m_ContentPos = new Vector3(100, 150, -5);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(37010);
                m_CurItem.m_iDir = 0;
                break;
            default:
                break;
        }
    }

    //礼包使用
    private void UseNewGifts()
    {
        // Group 19 points at the bag button in step 2 (x plus 135, y 0). Step 5 reuses text 37014
        // with direction 3, as ShopBuy and Click_General do.
        switch (m_CurItem.m_iIndex)
        {
            case 1:
                m_CurItem.m_Pos = new Vector3(1.5f, 1.5f, -3);
                m_CurItem.m_ContentPos = new Vector3(-120, 155, -5);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(12526);
                m_CurItem.m_iDir = 1;
                break;
            case 2:
                {
                    Vector3 pos = Vector3.zero;
                    if (MainManager.Get().m_Broad != null)
                    {
                        pos = MainManager.Get().m_Broad.GetBagPosition();
                    }
                    m_CurItem.m_bisRay = true;
                    m_CurItem.m_Pos = new Vector3(pos.x + 135, 0, -3);
                    m_CurItem.m_ContentPos = new Vector3(-20, 150, -3);
                    m_CurItem.m_sContent = GameUI.Get().GetDicText(37025);
                    m_CurItem.m_iDir = 1;
                    break;
                }
            case 3:
                {
                    m_CurItem.m_Pos = new Vector3(0, 0, -4);
                    m_CurItem.m_ContentPos = new Vector3(-50, -180, -4);
                    m_CurItem.m_sContent = GameUI.Get().GetDicText(37026);
                }
                break;
            case 4:
                {
                    m_CurItem.m_Pos = new Vector3(1f, 1f, -4);
                    m_CurItem.m_ContentPos = new Vector3(80, 95, -4);
                    m_CurItem.m_sContent = GameUI.Get().GetDicText(37027);
                }
                break;
            case 5:
                {
                    m_CurItem.m_Pos = new Vector3(-3, -1.5f, -4);
                    m_CurItem.m_ContentPos = new Vector3(-80, -160, -4);
                    m_CurItem.m_sContent = GameUI.Get().GetDicText(37014);
                    m_CurItem.m_iDir = 3;
                }
                break;
            default:
                break;
        }
    }

    // 签到奖励引导
    private void SignIn()
    {
        switch (m_CurItem.m_iIndex)
        {
            case 1:
				// m_IsRecritPartner is set at sign-in step 1 and never cleared in this class.
				m_IsRecritPartner = true;
                m_CurItem.m_Pos = new Vector3(0, -10, -4);
                m_CurItem.m_ContentPos = new Vector3(180, -25, -4);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(37015);
                break;
            case 2:
                // Step 2 is reached only when requested directly, because Guide does not move step
                // 1 to step 2 for group 13.
                m_CurItem.m_bisRay = true;
                m_CurItem.m_Pos = new Vector3(0, 0, -4);
                m_CurItem.m_ContentPos = new Vector3(120, -150, -4);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(37016);
                break;
            default:
                break;
        }
    }

    // 点击将领界面
    private void Click_General(int curChooseGeneral)
    {
        // Variant 1 is group 14 and variant 2 is group 22. Only step 2 differs: group 14 offsets
        // the recruit button x by 220 and group 22 by 135, keeping its y.
        switch (m_CurItem.m_iIndex)
        {
            case 1:
                m_CurItem.m_Pos = new Vector3(1.5f, 1.5f, -3);
                m_CurItem.m_ContentPos = new Vector3(-120, 155, -5);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(12526);
                m_CurItem.m_iDir = 1;
                break;
            case 2:
                {
                    Vector3 pos = Vector3.zero;
                    if (MainManager.Get().m_Broad != null)
                    {
                        pos = MainManager.Get().m_Broad.GetZhaoMuPosition();
                    }
                    m_CurItem.m_bisRay = true;
                    if (curChooseGeneral == 1)
                    {
                        m_CurItem.m_Pos = new Vector3(pos.x + 220, pos.y, -3);
                    }
                    else
                    {
                        m_CurItem.m_Pos = new Vector3(pos.x + 135, pos.y, -3);
                    }
                    m_CurItem.m_ContentPos = new Vector3(-20, 150, -5);
                    m_CurItem.m_sContent = GameUI.Get().GetDicText(37018);
                    m_CurItem.m_iDir = 1;
                    break;
                }
            case 3:
                m_CurItem.m_Pos = new Vector3(15, 0, -3);
                m_CurItem.m_ContentPos = new Vector3(210, -75, -5);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(37019);
                break;
            case 4:
                m_CurItem.m_Pos = new Vector3(0, 0, -3);
                m_CurItem.m_ContentPos = new Vector3(210, -75, -5);
                // Step 4 reuses step 3's text position with the point moved to (0,0) and text
                // 37080.
                m_CurItem.m_sContent = GameUI.Get().GetDicText(37080);
                break;
            case 5:
                m_CurItem.m_Pos = new Vector3(-3, -1.5f, -4);
                m_CurItem.m_ContentPos = new Vector3(-160, -110, -4);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(37014);
                m_CurItem.m_iDir = 3;
                break;
            default:
                break;
        }
    }

    //任务条
    private void GuideTask()
    {
        // Starts the tracker's show animation. Used at step 1 of AcceptTask and step 9 of
        // Intensify.
        ZhuizongManager.Get().AnimShow(true);
    }

    //创建label
    public UILabel CretaLabel(string str,float x,float y,GameObject obj,int id,int size,Color color)
    {
        // Builds a standalone label as a sibling of obj: it takes obj's parent, sits at (x,y) with
        // z -3, and uses size for both x and y scale. The text comes from dictionary entry id and
        // gets a white shadow offset by 0.2. This class does not track the label, so the caller
        // owns it.
        GameObject _go = new GameObject(str);
	    _go.transform.parent = obj.transform.parent;
        _go.transform.localPosition = new Vector3(x, y, -3);
        _go.transform.localScale = new Vector3(size, size, 1);

        _go.AddComponent<UILabel>();

        UILabel _Label = _go.GetComponent< UILabel >();
        _Label.SetLabel(GameUI.Get().m_MyFont);
        _Label.text = GameUI.Get().GetDicText(id);
        _Label.color = color;

        _Label.effectStyle = UILabel.Effect.Shadow;
        
        Color shadowColor = Color.white;
        _Label.effectColor = shadowColor;
        Vector2 shadowDistance = new Vector2(0.2f, 0.2f);
        _Label.effectDistance = shadowDistance;

        return _Label;
    }
}
