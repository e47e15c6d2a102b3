/*
 * Drives the pointer overlay of a step-by-step newcomer guide. Start registers this component as
 * NewComerGuideManager's m_Broad, caches its child widgets and shows it. Set(GuideSets) takes a
 * step, reparents the overlay under the GameObject the manager maps to that group and index, and
 * lays out masks, texts, hand and ring. Update bobs the hand and pulses the ring by mutating the
 * step's m_delta and m_Quandelta, and runs a countdown that lifts the operation lock. Click
 * forwards the tap to the real control and dispatches on the group to a handler that advances the
 * guide, often through a LoadCommond predicate that stays false until the next board is open.
 */
using UnityEngine;

public class NewComerGuideBroad : MonoBehaviour
{
    /// <summary>
    /// Hand sprite; Update writes m_Item.m_delta into its localPosition every frame, and its
    /// current y decides when the bobbing reverses.
    /// </summary>
    public UISprite m_sprIcon;
    /// <summary>
    /// Full-screen mask, shown or hidden by the step's m_bisForbid.
    /// </summary>
    private UISlicedSprite m_sprBG;
    /// <summary>
    /// Mask driven by m_bisForbid1 together with m_sprBG2; Set scales both to zero when hidden and
    /// to 3000 by 800 when shown.
    /// </summary>
    private UISlicedSprite m_sprBG1;
    private UISlicedSprite m_sprBG2;
    /// <summary>
    /// Highlight ring; Update sets its localScale straight from m_Item.m_Quandelta, so a zero
    /// vector there hides it.
    /// </summary>
    public UISprite m_sprKuang;
    /// <summary>
    /// Main guide text, placed in two parts by Set: its parent takes the x and y of m_ContentPos,
    /// the label itself takes the z.
    /// </summary>
    private UILabel m_lblContent;

    private UISprite m_sprShanLiang1;
    private UISprite m_sprShanLiang2;
    private UISprite m_sprShanLiang3;
    private UISprite m_sprShanLiang4;

    /// <summary>
    /// Two extra hint labels whose text and localPosition come straight from the step.
    /// </summary>
    private UILabel m_lblTishi1;
    private UILabel m_lblTishi2;

    /// <summary>
    /// The "Animation" node holding the hand; Set rotates and places it by m_iDir and scales it by
    /// m_iCurShouSize.
    /// </summary>
    private Transform m_tfIcon;
    /// <summary>
    /// Parent of the ring; its scale from m_iCurKuangSize multiplies with the pulsing scale Update
    /// puts on the ring itself.
    /// </summary>
    public Transform m_tfKuangParent;
    /// <summary>
    /// Current step; null until Set receives a non-null item. Update's animation and all of Click
    /// need it, and every Load predicate reads it when it runs, not when it was queued.
    /// </summary>
    private GuideSets m_Item = null;

    public ETimer m_Timer = new ETimer();
    /// <summary>
    /// Direction of the default bobbing: true while the hand climbs, false while it falls back. Set
    /// resets it so each new step starts climbing.
    /// </summary>
    private bool m_bIsUp = true;
    /// <summary>
    /// Same as m_bIsUp, for the diagonal bobbing used only by step 1 of NG_ENITERCOPYSCENE_SKILL.
    /// </summary>
    private bool m_bIsRightUp = true;
    private Vector3 m_ScreenPos = Vector3.zero;
    private Vector3 mLocalPos = new Vector3();

    /// <summary>
    /// Timer polled only by LoadYaoShuOver, which waits for TimePass(5).
    /// </summary>
    private ETimer mTime = new ETimer();

    /// <summary>
    /// Countdown in seconds set by ReSetTimer; ShowTimer decrements it for four groups only, and
    /// LoadEssenceCopy and LoadGoOutToBattle wait until it is back at zero.
    /// </summary>
    public float m_fTimer = 0.0f;
    /// <summary>
    /// Two-state flag, 0 or 1: set to 1 on the frame the countdown expires, consumed on the next
    /// frame when the lock is released.
    /// </summary>
    private byte m_ShowNotice = 0;

    /// <summary>
    /// Runs once when the overlay is created; the child names below must exist, because FindChild
    /// returns null for a missing path and GetComponent on it then throws.
    /// </summary>
    void Start()
    {
        // Registers first so that the manager already holds this overlay when Show(true) runs at
        // the end of Start.
        NewComerGuideManager.Get().m_Broad = this;

        m_sprBG = gameObject.transform.FindChild("Sprite (bg)").GetComponent<UISlicedSprite>();
        m_sprBG1 = gameObject.transform.FindChild("Sprite (bg1)").GetComponent<UISlicedSprite>();
        m_sprBG2 = gameObject.transform.FindChild("Sprite (bg2)").GetComponent<UISlicedSprite>();
        m_sprIcon = gameObject.transform.FindChild("Animation/Sprite (2)").GetComponent<UISprite>();
        m_tfIcon = gameObject.transform.FindChild("Animation");
        m_tfKuangParent = gameObject.transform.FindChild("yuanquan");
        m_sprKuang = gameObject.transform.FindChild("yuanquan/SlicedSprite (diceng)").GetComponent<UISlicedSprite>();
        m_lblContent = gameObject.transform.FindChild("font/Label(content)").GetComponent<UILabel>();

        m_lblTishi1 = gameObject.transform.FindChild("Label(1)").GetComponent<UILabel>();
        m_lblTishi2 = gameObject.transform.FindChild("Label(2)").GetComponent<UILabel>();

        // Sends the UI font, then -1.0f, to every child component with a SetLabel method;
        // DontRequireReceiver keeps children without one from raising an error.
        gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
        gameObject.BroadcastMessage("SetLabel", -1.0f, SendMessageOptions.DontRequireReceiver);


        // Shows the overlay only after all fields above are filled, since Set and Update depend on
        // them.
        NewComerGuideManager.Get().Show(true);
    }

    /// <summary>
    /// Starts a countdown of time seconds and calls ForbidOtherOperate(true, false); ShowTimer
    /// later makes the matching (false, false) call when it runs out. Example: ReSetTimer(1.0f) at
    /// 60 fps expires after about 60 frames.
    /// </summary>
    public void ReSetTimer(float time)
    {
        m_fTimer = time;

        ForbidOperate.Get().ForbidOtherOperate(true, false);
    }

    /// <summary>
    /// Ticks the countdown for the four listed groups only; for any other group m_fTimer stays
    /// frozen at its value. Expiry takes two frames: the frame m_fTimer crosses zero clamps it to 0
    /// and sets m_ShowNotice, and the next frame calls ForbidOtherOperate(false, false) and clears
    /// the flag.
    /// </summary>
    void ShowTimer()
    {
        if (m_Item.m_iGroup == (int)NCG_TYPE.NG_ESSENCE_COPY_1
            || m_Item.m_iGroup == (int)NCG_TYPE.NG_GO_FIGHT
            || m_Item.m_iGroup == (int)NCG_TYPE.NG_GO_FIGHT_2
            || m_Item.m_iGroup == (int)NCG_TYPE.NG_OPEN_PARTNER )
        {
            // The notice branch runs instead of the countdown, so the lock is released exactly one
            // frame after expiry.
            if (m_ShowNotice == 1)
            {
                ForbidOperate.Get().ForbidOtherOperate(false, false);
                m_ShowNotice = 0;
            }
            else
            {
                if (m_fTimer > 0.0f)
                {
                    m_fTimer -= Time.deltaTime;

                    // Clamps to exactly 0 so the predicates testing m_fTimer > 0 succeed from this
                    // frame on.
                    if (m_fTimer <= 0.0f)
                    {
                        m_ShowNotice = 1;
                        m_fTimer = 0.0f;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Runs the countdown first, then bobs the hand and pulses the ring while a step is set; the
    /// offsets live in m_Item, so they carry over for as long as that same step object stays
    /// current.
    /// </summary>
    void Update()
    {
        ShowTimer();

        if ( m_sprIcon != null && m_Item != null )
        {
            // Diagonal variant: the hand moves up and right at 100/1.5, about 66.7 units per
            // second on each axis, until its y passes 80, then back until y drops below 0.
            if ( m_Item.m_iGroup == (int)NCG_TYPE.NG_ENITERCOPYSCENE_SKILL && m_Item.m_iIndex == 1)
            {
                if ( m_bIsRightUp )
	            {
                    if (m_sprIcon.transform.localPosition.y <= 80 )
                    {
                        // The ring shrinks by 50 units per second on x and y while the hand moves
                        // out, and grows back at the same rate on the return, so the two move in
                        // step.
                        m_Item.m_Quandelta.x -= 100 * Time.deltaTime/2;
                        m_Item.m_Quandelta.y -= 100 * Time.deltaTime/2;

                        m_Item.m_delta.y += 100 * Time.deltaTime/1.5f;
                        m_Item.m_delta.x += 100 * Time.deltaTime/1.5f;
                    }
                    else
                    {
                        m_bIsRightUp = false;             
                    }
	            }
                else
                {
                    if (m_sprIcon.transform.localPosition.y >= 0)
                    {
                        m_Item.m_Quandelta.x += 100 * Time.deltaTime/2;
                        m_Item.m_Quandelta.y += 100 * Time.deltaTime/2;

                        m_Item.m_delta.y -= 100 * Time.deltaTime/1.5f;
                        m_Item.m_delta.x -= 100 * Time.deltaTime/1.5f;
                    }
                    else
                    {
                        m_bIsRightUp = true;
                    }
                }
            }
            else
            {
                // Default variant: the hand moves up and left at 50 units per second until y
                // passes 35, then back. Example: at 60 fps each frame moves 100 * 0.0167 / 2 ≈
                // 0.83, so climbing from 0 past 35 takes about 43 frames.
                if (m_bIsUp)
                {
                    if (m_sprIcon.transform.localPosition.y <= 35)
                    {
                        m_Item.m_Quandelta.x -= 100 * Time.deltaTime / 2;
                        m_Item.m_Quandelta.y -= 100 * Time.deltaTime / 2;

                        m_Item.m_delta.y += 100 * Time.deltaTime / 2;
                        m_Item.m_delta.x -= 100 * Time.deltaTime / 2;
                    }
                    else
                    {
                        m_bIsUp = false;
                    }
                }
                else 
                {
                    if (m_sprIcon.transform.localPosition.y >= 0)
                    {

                        m_Item.m_Quandelta.x += 100 * Time.deltaTime/2;
                        m_Item.m_Quandelta.y += 100 * Time.deltaTime/2;

                        m_Item.m_delta.y -= 100 * Time.deltaTime/2;
                        m_Item.m_delta.x += 100 * Time.deltaTime/2;
                    }
                    else
                    {
                        m_bIsUp = true;
                    }
                }
            }

            // Writes the accumulated offsets back every frame; anything else that moves the hand
            // or rescales the ring is overwritten here while a step is set.
            m_sprIcon.transform.localPosition = m_Item.m_delta;
            m_sprKuang.transform.localScale = m_Item.m_Quandelta;
        }
    }

    /// <summary>
    /// Shows one guide step. A null item is ignored and the previous step stays on screen.
    /// </summary>
    public void Set(GuideSets item)
    {
        if (item == null)
        {
            return;
        }
        // Assigned before the lookup, so the new step stays current even when the lookup fails and
        // the method returns early.
        m_Item = item;

        // The manager's m_Dic maps group to index to the GameObject the step points at; both keys
        // must be present.
        bool isFind = NewComerGuideManager.Get().m_Dic.ContainsKey(item.m_iGroup);
        bool isFind2 = isFind && NewComerGuideManager.Get().m_Dic[item.m_iGroup].ContainsKey(item.m_iIndex);

        if (isFind && isFind2)
        {
            GameObject go = NewComerGuideManager.Get().m_Dic[item.m_iGroup][item.m_iIndex];

            if (go != null)
            {
                // Reparents under the target so m_Pos below is relative to it. A null entry only
                // logs a warning and keeps the old parent.
                transform.parent = go.transform;
            }
            else
            {
                Debug.LogWarning("go == null");
            }
        }
        else
        {
            // With no target registered the overlay is hidden and no layout is done.
            if (NewComerGuideManager.Get().m_Broad != null)
                NewComerGuideManager.Get().Show(false);

            return;
        }

        // Changing parent keeps the world transform, so local position and scale are set again to
        // undo whatever the new parent's transform did to them.
        transform.localPosition = m_Item.m_Pos;
        transform.localScale = Vector3.one;

        // Both bobbing phases restart upward for the new step.
        m_bIsUp = true;
        m_bIsRightUp = true;

        // The first mask follows m_bisForbid, and the other two both follow m_bisForbid1.
        m_sprBG.gameObject.SetActiveRecursively(item.m_bisForbid);//屏蔽整个屏幕
        m_sprBG1.gameObject.SetActiveRecursively(item.m_bisForbid1);//屏蔽整个屏幕
        m_sprBG2.gameObject.SetActiveRecursively(item.m_bisForbid1);//屏蔽整个屏幕

        // Scaling to zero as well as deactivating keeps the masks invisible even if something
        // reactivates them later.
        if (!item.m_bisForbid1)
        {
            m_sprBG1.transform.localScale = Vector3.zero;
            m_sprBG2.transform.localScale = Vector3.zero;
        }
        else
        {
            m_sprBG1.transform.localScale = new Vector3(3000, 800, 1);
            m_sprBG2.transform.localScale = new Vector3(3000, 800, 1);
        }


        // The ring gets z -1, while the offsets come from m_KuangPos.
        m_sprKuang.transform.localPosition = new Vector3(m_Item.m_KuangPos.x, m_Item.m_KuangPos.y, -1);

        // Only the x and y of m_ContentPos move the text container; its z goes to the label itself
        // on the next line, keeping the label's own x and y.
        m_lblContent.transform.parent.localPosition = new Vector3(m_Item.m_ContentPos.x, m_Item.m_ContentPos.y, 0);
        m_lblContent.transform.localPosition = new Vector3(m_lblContent.transform.localPosition.x, m_lblContent.transform.localPosition.y, m_Item.m_ContentPos.z);

        m_lblContent.text = m_Item.m_sContent;

        m_lblTishi1.text = m_Item.m_sTishi1;
        m_lblTishi2.text = m_Item.m_sTishi2;

        m_lblTishi1.transform.localPosition = m_Item.m_TiShi1Pos;
        m_lblTishi2.transform.localPosition = m_Item.m_TiShi2Pos;

        // Direction codes: 0 up, 1 down, 2 right, 3 left, 4 none. Left mirrors the hand with a 180
        // degree turn about y. Any other value leaves the previous rotation and position.
        if (m_Item.m_iDir == 2) //right
        {
            m_tfIcon.eulerAngles = new Vector3(0, 0, 0);
            m_tfIcon.localPosition = new Vector3(60, -80, 0);

        }
        else if (m_Item.m_iDir == 3) //left
        {
            m_tfIcon.eulerAngles = new Vector3(0, 180, 0);
            m_tfIcon.localPosition = new Vector3(-60, -80, 0);
        }
        else if (m_Item.m_iDir == 0) //up
        {
            m_tfIcon.eulerAngles = new Vector3(0, 0, 110);
            m_tfIcon.localPosition = new Vector3(50, 80, -9);
        }
        else if (m_Item.m_iDir == 1) //down
        {
            m_tfIcon.eulerAngles = new Vector3(0, 0, 180);
            m_tfIcon.localPosition = new Vector3(-60, 75, 0);
        }
        else if (m_Item.m_iDir == 4) //none
        {
            m_tfIcon.eulerAngles = new Vector3(0, 0, 0);
            m_tfIcon.localPosition = new Vector3(0, -55, 0);
        }


        // Ring size codes: 2 normal, 1 one and a half times, 0 hidden. Other values keep the
        // previous scale.
        if (m_Item.m_iCurKuangSize == 2)
        {
            m_tfKuangParent.localScale = new Vector3(1, 1, 1);
        }
        else if (m_Item.m_iCurKuangSize == 1)
        {
            m_tfKuangParent.localScale = new Vector3(1.5f, 1.5f, 1);
        }
        else if (m_Item.m_iCurKuangSize == 0)
        {
            m_tfKuangParent.localScale = new Vector3(0, 0, 0);
        }


        // Hand size codes: 2 normal, 0 hidden. Any other value, 1 included, keeps the previous
        // scale.
        if (m_Item.m_iCurShouSize == 2)
        {
            m_tfIcon.localScale = new Vector3(1, 1, 1);
        }
        else if (m_Item.m_iCurShouSize == 0)
        {
            m_tfIcon.localScale = new Vector3(0, 0, 0);
        }
    }

    /// <summary>
    /// Fixes the content label's scale at 32 by 32; before Start has found the label the Unity null
    /// test skips it.
    /// </summary>
    public void setGuideSize()
    {
        if(m_lblContent)
            m_lblContent.transform.localScale = new Vector3(32, 32, 1);
    }

    /// <summary>
    /// Handles a tap on the overlay: forwards it if the step asks, hides the overlay for one-shot
    /// steps, then runs the group's handler. Groups with no case only get the forwarding and
    /// hiding.
    /// </summary>
    void Click()
    {
        if (m_Item == null)
            return;

        // m_bIsDisposeEvent makes the tap reach the real control under the overlay; otherwise only
        // the guide itself reacts.
        if ( m_Item.m_bIsDisposeEvent )
        {
            if (m_Item.m_bisRay)
            {
                RaycastHit hit;

                Vector3 begin = transform.position;

                begin.z = begin.z + 10;

                // Casts from the overlay's own world position along +z and sends OnClick to the
                // first collider hit. With no hit the collider stays null and nothing is sent.
                Physics.Raycast(transform.position, new Vector3(0, 0, 1), out hit);

                if (hit.collider != null)
                {
                    hit.collider.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);

                    // Step 4 of NG_MOVE_SKILL also needs OnSelect on the hit control.
                    if (m_Item.m_iGroup == (int)NCG_TYPE.NG_MOVE_SKILL && m_Item.m_iIndex == 4)
                    {
                        hit.collider.gameObject.SendMessage("OnSelect", SendMessageOptions.DontRequireReceiver);
                    }
                }
            }
            else
            {
                // Without a ray, OnClick goes to the parent, which is the target GameObject Set
                // attached the overlay to.
                transform.parent.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
            }
        }

        // Hiding happens before the dispatch, so the handler below still runs for one-shot steps.
        if (m_Item.m_bisOnce)
        {
            NewComerGuideManager.Get().Show(false);
        }


        switch (m_Item.m_iGroup)
        {
            case (int)NCG_TYPE.NG_ACCEPTTASK_1:
                AcceptTask(1);
                break;
            case (int)NCG_TYPE.NG_GETTASKWARD_1:
                GetTaskWard(1);
                break;
            case (int)NCG_TYPE.NG_CHANGESENCE_1:
                ChangeSence(1);
                break;
            case (int)NCG_TYPE.NG_ENITERCOPYSCENE_SKILL:
                EniterCopyScene_Skill();
                break;
            case (int)NCG_TYPE.NG_MAPGRADEAWAD:
                MapGradeAwad();
                break;
            case (int)NCG_TYPE.NG_ACCEPTTASK_2:
                AcceptTask(2);
                break;
            case (int)NCG_TYPE.NG_GETTASKWARD_2:
                GetTaskWard(2);
                break;
            case (int)NCG_TYPE.NG_INTENSIFY_1:
                Intensify(1);
                break;
            case (int)NCG_TYPE.NG_ACCEPTTASK_3:
                AcceptTask(3);
                break;
            case (int)NCG_TYPE.NG_CHANGESENCE_2:
                ChangeSence(2);
                break;
            case (int)NCG_TYPE.NG_ACCEPTTASK_4:
                AcceptTask(4);
                break;
            case (int)NCG_TYPE.NG_GETTASKWARD_3:
                GetTaskWard(3);
                break;
            case (int)NCG_TYPE.NG_LOGIN_OVER_AWARD:
                SignIn();
                break;
            case (int)NCG_TYPE.NG_COME_JIANGLI_1:
                Click_General(1);
                break;
            case (int)NCG_TYPE.NG_GO_FIGHT:
                GoOutToBattle(1);
                break;
            case (int)NCG_TYPE.NG_ACCEPTTASK_5:
                AcceptTask_5();
                break;
            case (int)NCG_TYPE.NG_CHANGESENCE_3:
                ChangeSence(3);
                break;
            case (int)NCG_TYPE.NG_SHOP_BUY:
                ShopBuy();
                break;
            case (int)NCG_TYPE.NG_USE_NEWGIFTS:
                UseNewGifts();
                break;
            case (int)NCG_TYPE.NG_INTENSIFY_2:
                Intensify(2);
                break;
            case ((int)NCG_TYPE.NG_VIP):
                ChongZhi();
                break;
            case (int)NCG_TYPE.NG_COME_JIANGLI_2:
                Click_General(2);
                break;
            case (int)NCG_TYPE.NG_GO_FIGHT_2:
                GoOutToBattle(2);
                break;
            case (int)NCG_TYPE.NG_MOVE_SKILL:
                PutOnSkill();
                break;
            case (int)NCG_TYPE.NG_TUPO_3:
                Refining(2);
                break;
            case (int)NCG_TYPE.NG_FORMATION:
                Fight();
                break;
            case (int)NCG_TYPE.NG_OPEN_PARTNER:
                OpenPartner();
                break;
            case (int)NCG_TYPE.NG_TUPO_1:
                Refining(1);
                break;
            case (int)NCG_TYPE.NG_OPEN_SHOP_2:
                ShopRefinedGift();
                break;
            case (int)NCG_TYPE.NG_TIANGONG:
                TianGong();
                break;
            case (int)NCG_TYPE.NG_OPEN_SHOP_3:
                TianGongShop();
                break;
            case (int)NCG_TYPE.NG_PEIYANG_1:
                Train();
                break;
            case (int)NCG_TYPE.NG_JINGJI:
                JingJi();
                break;
            case (int)NCG_TYPE.NG_OPEN_SHOP_4:
                YuanQiShop();
                break;
            case (int)NCG_TYPE.NG_WING:
                Wing();
                break;
            case (int)NCG_TYPE.NG_ESSENCE_COPY_1:
                EssenceCopy();
                break;
            case (int)NCG_TYPE.NG_FABAO:
                FaBao();
                break;
            case (int)NCG_TYPE.NG_LUNHUI:
                LunHuiShiLian();
                break;
            case (int)NCG_TYPE.NG_ZHULING:
                ZhuLing();
                break;
            case (int)NCG_TYPE.NG_DAN_HOUSE:
                DanHouse();
                break;
            case (int)NCG_TYPE.NG_DI_FU:
                DiFu();
                break;
            case (int)NCG_TYPE.NG_BOSS_USE_SKILL:
                BossUseSkill();
                break;
            case (int)NCG_TYPE.NG_QUIT_TIANGONG:
                QuitTianGong();
                break;
        }
    }

    void QuitTianGong()
    {

    }

    void BossUseSkill()
    {

    }

    /// <summary>
    /// Queued by DiFu step 3: false while the hell board is missing or inactive, then moves the
    /// current group to step 4.
    /// </summary>
    bool LoadDiFu()
    {
        if (HellHuoDongManager.Get().m_Broad == null ||
            ( HellHuoDongManager.Get().m_Broad != null && HellHuoDongManager.Get().m_Broad.active == false ))
        {
            return false;
        }

        // Reads m_Item when the predicate runs, so it advances whichever group is current at that
        // moment.
        NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 4);
        return true;
    }

    /// <summary>
    /// Queued by DanHouse step 3: waits for the cover board to be active, then moves to step 4.
    /// </summary>
    bool LoadDanHouse()
    {
        if (DanGuardCoverManager.Get().m_coverBoard == null ||
            (DanGuardCoverManager.Get().m_coverBoard != null && DanGuardCoverManager.Get().m_coverBoard.active == false))
        {
            return false;
        }

        NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 4);
        return true;
    }

    /// <summary>
    /// Only waits for the LunHui board to open; unlike its neighbours it does not advance the
    /// guide.
    /// </summary>
    bool LoadLunHui()
    {
        if (LunHuiShiLianManager.Get().m_Board == null ||
            (LunHuiShiLianManager.Get().m_Board != null && LunHuiShiLianManager.Get().m_Board.active == false))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Step 1 moves straight to 2; step 2 waits for the region board (LoadXianYu, to step 3); step
    /// 3 reports completion at once and then waits for the hell board (to step 4).
    /// </summary>
    void DiFu()
    {
        switch (m_Item.m_iIndex)
        {
            case 1:
                //QuitTianDiFunbenNCG 开始引导退出按钮 
                NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 2);
                break;
            case 2:
                //QuitTianDiFunbenNCG 退出仙域
                new LoadCommond(LoadXianYu);
                break;
            case 3:
                //EnterDiFuFunbenNCG 进入地府
                CurrentNewComerGuid_Compelte();
                new LoadCommond(LoadDiFu);
                break;
        }
    }

    /// <summary>
    /// Shared by DiFu, DanHouse and LunHuiShiLian: waits for the region board, then moves the
    /// current group to step 3.
    /// </summary>
    bool LoadXianYu()
    {
        if (GodRegionManager.Get().m_Broad == null ||
            (GodRegionManager.Get().m_Broad != null && GodRegionManager.Get().m_Broad.active == false))
        {
            return false;
        }

        NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 3);
        return true;
    }

    /// <summary>
    /// Same sequence as DiFu, but step 3 ends on the cover board of DanGuardCoverManager.
    /// </summary>
    void DanHouse()
    {
        switch (m_Item.m_iIndex)
        {
            case 1:
                //QuitDanhouseFunbenNCG 开始引导退出按钮 
                NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 2);
                break;
            case 2:
                //QuitDanhouseFunbenNCG 退出仙域
                new LoadCommond(LoadXianYu);
                break;
            case 3:
                //EnterDanhouseFunbenNCG 进入炼丹房
                CurrentNewComerGuid_Compelte();
                new LoadCommond(LoadDanHouse);
                break;
        }
    }

    /// <summary>
    /// Step 1 moves to 2; step 2 reports completion and waits for the Zhuling board, which moves
    /// the guide to step 3.
    /// </summary>
    void ZhuLing()
    {
        switch (m_Item.m_iIndex)
        {
            case 1:
                //CloseBoardNCG 关闭仙域界面
                NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 2);
                break;
            case 2:
                //EnterLingBoardNCG 进入铸灵界面（请点击此处开始铸灵）
                CurrentNewComerGuid_Compelte();
                new LoadCommond(LoadZhuLing);
                break;
        }
    }

    bool LoadZhuLing()
    {
        if (ZhulingBroadManager.Get().m_Borad == null ||
            (ZhulingBroadManager.Get().m_Borad != null && ZhulingBroadManager.Get().m_Borad.active == false))
        {
            return false;
        }

        NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 3);
        return true;
    }

    /// <summary>
    /// Step 1 moves to 2; step 2 waits for the region board (to 3); step 3 reports completion and
    /// waits for the LunHui board without advancing further.
    /// </summary>
    void LunHuiShiLian()
    {
        switch (m_Item.m_iIndex)
        {
            case 1:
                    NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 2);
                break;
            case 2:
                //QuitLunHuiFunbenNCG 退出仙域
                new LoadCommond(LoadXianYu);
                break;
            case 3:
                //EnterLunhuiFunbenNCG 进入轮回试炼
                CurrentNewComerGuid_Compelte();
                new LoadCommond(LoadLunHui);
                break;
        }
    }

    /// <summary>
    /// Step 1 moves to 2; step 2 waits for the role board and passes 3 as the next step; step 3
    /// reports completion and waits for the FaBao select board (to 4); step 4 moves to 5.
    /// </summary>
    void FaBao()
    {
        switch (m_Item.m_iIndex)
        {
            case 1:
                //AcceptTaskNCG 接受星官任务
                NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 2);
                break;
            case 2:
                //EquipFaBaoNCG 切换法宝
                new LoadCommond(LoadRole, (object)3);
                break;
            case 3:
                //EnterLingBoardNCG 进入法宝升级界面（点击此处继续提升法宝）        
                CurrentNewComerGuid_Compelte();
                new LoadCommond(LoadFaBao);
                break;
            case 4:
                //AddFaBaoEnegyNCG 添加法宝能量
                NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 5);
                break;
        }
    }

    /// <summary>
    /// Step 1 waits for the world map (to 2); step 2 waits for the map tips board (to 3). Step 4
    /// comes only from LoadEssenceCopy once the countdown has run out.
    /// </summary>
    void EssenceCopy()
    {
        switch (m_Item.m_iIndex)
        {
            case 1:
                //CloseMapNCG 打开示意图界面
                new LoadCommond(LoadMap);
                break;
            case 2:
                //FindCopyTipsNCG 打开副本提示
                new LoadCommond(LoadMiapTips1);
                break;
        }
    }

    /// <summary>
    /// Public predicate: false while m_fTimer is still positive, then moves the current group to
    /// step 4.
    /// </summary>
    public bool LoadEssenceCopy()
    {
        if (m_fTimer > 0)
        {
            return false;
        }

        NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 4);
        return true;
    }

    /// <summary>
    /// Waits for the map tips board and moves to step 3; LoadMiapTips does the same check but moves
    /// to step 2.
    /// </summary>
    bool LoadMiapTips1()
    {
        if (MapTipsManager.Get().m_MapTipsBroad == null ||
            (MapTipsManager.Get().m_MapTipsBroad != null && MapTipsManager.Get().m_MapTipsBroad.active == false))
        {
            return false;
        }

        NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 3);
        return true;
    }

    /// <summary>
    /// Waits for the world map board, then moves to step 2.
    /// </summary>
    bool LoadMap()
    {
        if (MapManager.Get().m_WorldMapBroad == null ||
            (MapManager.Get().m_WorldMapBroad != null && MapManager.Get().m_WorldMapBroad.active == false))
        {
            return false;
        }

        NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 2);
        return true;
    }

    /// <summary>
    /// Step 1 moves to 2; step 2 waits for the wing board and moves to 4, skipping 3; step 4
    /// reports completion. Any other index does nothing.
    /// </summary>
    void Wing()
    {
        switch (m_Item.m_iIndex)
        {
            case 1:
                //打开神翼界面
                NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 2);
                break;
            case 2:
                //WingOnNCG 点击银色翅膀
                new LoadCommond(LoadWin);
                break;
            case 4:
                //WingOverNCG  完成引导
                CurrentNewComerGuid_Compelte();
                break;
        }
    }

    bool LoadWin()
    {
        if (WingManager.Get().m_Board == null ||
            (WingManager.Get().m_Board != null && WingManager.Get().m_Board.active == false))
        {
            return false;
        }

        NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 4);
        return true;
    }

    void YuanQiShop()
    {
    }

    /// <summary>
    /// Step 1 moves to 2; step 2 reports completion, then waits for the arena board, which moves
    /// the guide to step 3.
    /// </summary>
    void JingJi()
    {
        switch (m_Item.m_iIndex)
        {
            case 1:
                //JingJiNCG 点击竞技开始引导
                NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 2);
                break;
            case 2:
                //EnterJingJiNCG 进入竞技界面
                CurrentNewComerGuid_Compelte();
                new LoadCommond(LoadJingji);
                break;
        }
    }

    bool LoadJingji()
    {
        if (AthleticsHonourManager.Get().m_Broad == null ||
            (AthleticsHonourManager.Get().m_Broad != null && AthleticsHonourManager.Get().m_Broad.active == false))
        {
            return false;
        }

        NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 3);
        return true;
    }

    /// <summary>
    /// Steps 1 and 2 reset GeneralBroad.s_iCurTag to 0 when the general board exists. Step 2
    /// reports completion and waits for that board (to 3); step 3 waits for the train board (to 4);
    /// step 4 moves to 5.
    /// </summary>
    void Train()
    {
        switch (m_Item.m_iIndex)
        {
            case 1:
                if (GeneralManager.Get().m_Broad != null)
                {
                    GeneralBroad.s_iCurTag = 0;
                }
                //GeneralOnNCG  点击主线关闭界面开始引导
                NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 2);
                break;
            case 2:
                if (GeneralManager.Get().m_Broad != null)
                {
                    GeneralBroad.s_iCurTag = 0;
                }
                //CloseBoardNCG 招募界面切到武将界面
                CurrentNewComerGuid_Compelte();
                new LoadCommond(LoadGeneral);
                break;
            case 3:
                new LoadCommond(LoadTrain);
                break;
            case 4:
                //SelectResolve分解开始指引
                NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 5);
                break;
        }
    }

    /// <summary>
    /// Waits for the train board to be active, then moves to step 4.
    /// </summary>
    bool LoadTrain()
    {
        if (NewTrainManager.Get().m_newtrainBroad == null ||
            (NewTrainManager.Get().m_newtrainBroad != null && NewTrainManager.Get().m_newtrainBroad.active == false))
        {
            return false;
        }

        NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 4);
        return true;
    }

    /// <summary>
    /// Step 1 moves to 2; step 2 waits for the activity cover (to 3); step 3 reports completion and
    /// waits for the sky shop board, which moves the guide to step 4.
    /// </summary>
    void TianGongShop()
    {
        switch (m_Item.m_iIndex)
        {
            case 1:
                //TianGongOnNCG 1.关引导天宫按钮 
                NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 2);
                break;
            case 2:
                //EnterTianGongNCG 2.关闭界面引导天宫界面
                new LoadCommond(LoadTiangong);
                break;
            case 3:
                //CloseBoardNCG 3.关引导天宫界面
                CurrentNewComerGuid_Compelte();

                new LoadCommond(LoadTiangongShop);
                break;
        }
    }

    bool LoadTiangongShop()
    {
        if (SkyShopManager.Get().m_skyShopBoard == null ||
            (SkyShopManager.Get().m_skyShopBoard != null && SkyShopManager.Get().m_skyShopBoard.active == false))
        {
            return false;
        }

        NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 4);
        return true;
    }

    /// <summary>
    /// Same first two steps as TianGongShop; step 3 only reports completion.
    /// </summary>
    void TianGong()
    {
        switch (m_Item.m_iIndex)
        {
            case 1:
                //TianGongOnNCG 关引导天宫按钮 
                NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 2);
                break;
            case 2:
                //EnterTianGongNCG 关闭界面引导天宫界面
                new LoadCommond(LoadTiangong);
                break;
            case 3:
                //EnterTianGongNCG 关引导副本图标
                CurrentNewComerGuid_Compelte();
                break;
        }
    }

    /// <summary>
    /// Shared by TianGong and TianGongShop: waits for the activity cover board, then moves to step
    /// 3.
    /// </summary>
    bool LoadTiangong()
    {
        if (SkyActivityCoverManager.Get().m_coverBoard == null ||
            (SkyActivityCoverManager.Get().m_coverBoard != null && SkyActivityCoverManager.Get().m_coverBoard.active == false))
        {
            return false;
        }

        NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 3);
        return true;
    }

    /// <summary>
    /// Step 1 moves to 2; step 2 waits for the shop board (to 3); step 3 reports completion.
    /// </summary>
    void ShopRefinedGift()
    {
        switch (m_Item.m_iIndex)
        {
            case 1:
                //OpenShopRefinedGiftNCG 关闭主界面点击装备开始指引
                NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 2);
                break;
            case 2:
                //EnterRefinedGiftNCG 提炼界面
                new LoadCommond(LoadShop);
                break;
            case 3:
                CurrentNewComerGuid_Compelte();
                break;
        }
    }

    /// <summary>
    /// iwho 1 is used for NG_TUPO_1 and 2 for NG_TUPO_3. At step 2 iwho 1 jumps to step 4 once the
    /// role board opens, while iwho 2 goes through step 3. Example: NG_TUPO_1 runs 1, 2, 4, 5, 6,
    /// 7.
    /// </summary>
    void Refining(int iwho)
    {
        if ( m_Item.m_iIndex == 1 )
        {
            NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 2);
        }
        else if ( m_Item.m_iIndex == 2 )
        {
            if (iwho == 1) 
                new LoadCommond(LoadRole, (object)4);
            else
                new LoadCommond(LoadRole, (object)3);
        }
        else if (m_Item.m_iIndex == 3)
        {
            //RefiningOnNCG 2.关引导开始指引突破按钮
            NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 4);
        }
        else if (m_Item.m_iIndex == 4)
        {
            //RefiningOverNCG_NEXT 3.关闭引导
            CurrentNewComerGuid_Compelte();
            // Completion is reported before the guide moves on to step 5 of the same group.
            NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 5);
        }
        else if (m_Item.m_iIndex == 5)
        {
            //OpenRefinBroadNCG 4.打开突破界面
            new LoadCommond(LoadRefinBroad, 6);
        }
        else if (m_Item.m_iIndex == 6)
        {
            //5 RefiningClickOverNCG   点击突破按钮进行指引
            NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 7);
        }
    }

    /// <summary>
    /// The step number arrives boxed; it must be an int or the unboxing cast throws
    /// InvalidCastException. Refining passes 6.
    /// </summary>
    bool LoadRefinBroad(object objIndex)
    {
        if (EquipManager.Get().m_EquipBroad == null ||
            (EquipManager.Get().m_EquipBroad != null && EquipManager.Get().m_EquipBroad.active == false))
        {
            return false;
        }

        NewComerGuideManager.Get().Guide(m_Item.m_iGroup, (int)objIndex);
        return true;
    }

    /// <summary>
    /// Waits for the general board. The next step depends on NewPartnerPos: 0 or above 1 goes to
    /// step 4, any other value goes to step 3. Example: NewPartnerPos 1 gives step 3, 2 gives step
    /// 4.
    /// </summary>
    bool LoadOpenGeneral()
    {
        if ( GeneralManager.Get().m_Broad == null ||
             (GeneralManager.Get().m_Broad != null && GeneralManager.Get().m_Broad.active == false ))
         {
             return false;
         }

        if (NewComerGuideManager.Get().NewPartnerPos > 1 || NewComerGuideManager.Get().NewPartnerPos == 0)
            NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 4);
        else
        {
            NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 3);
        }
        return true;
    }   

    /// <summary>
    /// Step 1 moves to 2; step 2 reports completion and waits in LoadOpenGeneral, which chooses
    /// step 3 or 4; step 3 moves to 4.
    /// </summary>
    void OpenPartner()
    {
        switch (m_Item.m_iIndex)
        {
            case 1:
                //点击叉退出武将界面1
                NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 2);
                break;
            case 2:
                //点击关闭按钮完成和结束指引1
                CurrentNewComerGuid_Compelte();
                new LoadCommond(LoadOpenGeneral);
                break;
            case 3:
                //打开武将界面2
                NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 4);
                break;
        }
    }  

    /// <summary>
    /// Keeps returning false until GeneralManager.Close() reports success, then starts NG_TUPO_1
    /// from step 1.
    /// </summary>
    bool LoadPartner()
    {
        if (!GeneralManager.Get().Close())
        {
            return false;
        }

        NewComerGuideManager.Get().Guide((int)NCG_TYPE.NG_TUPO_1, 1);
        return true;
    }

    void Fight()
    {

    }

    /// <summary>
    /// Step 1 waits for the NPC dialog of the matching task; only values 1 and 2 queue a wait. Step
    /// 2 starts step 1 of the matching reward group: 1, 2 and 4 map to GETTASKWARD_1, _2 and _3,
    /// and 3 starts nothing.
    /// </summary>
    void AcceptTask(int curAccepTask)
    {
        switch (m_Item.m_iIndex)
        {
            case 1:
                if (curAccepTask == 1 )
                    new LoadCommond(LoadNPCDialog);
                else if ( curAccepTask == 2 )
                    new LoadCommond(LoadNPCDialog2);

                break;
            case 2:
                if (curAccepTask == 1)
                    NewComerGuideManager.Get().Guide((int)NCG_TYPE.NG_GETTASKWARD_1, 1);
                else if (curAccepTask == 4)
                    NewComerGuideManager.Get().Guide((int)NCG_TYPE.NG_GETTASKWARD_3, 1);
                else if (curAccepTask == 2)
                    NewComerGuideManager.Get().Guide((int)NCG_TYPE.NG_GETTASKWARD_2, 1);
                break;
        }
    }

    void AcceptTask_5()
    {

    }

    void GetTaskWard(int cur)
    {
    }

    /// <summary>
    /// Step 1 waits for the main board (to 2); step 2 waits for the wish pool (to 3); step 3
    /// reports completion and waits for the card board (to 4); step 4 moves to 5; step 5 closes the
    /// pool and starts the battle group.
    /// </summary>
    void Click_General(int curClickGeneral)
    {
        switch (m_Item.m_iIndex)
        {
            case 1:
                // 主界面， 点击武将
                new LoadCommond(LoadMainBd);
                break;
            case 2:
                // 许愿界面
                new LoadCommond(LoadWishPool);
                break;
            
            case 3:
                CurrentNewComerGuid_Compelte();
                // 卡牌界面开始引导
                new LoadCommond(LoadGeneralIconBd);
                break;
            case 4:
                // 选中武将开始引导
                NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 5);
                break;
            case 5:
                // 关闭许愿界面
                new LoadCommond(LoadCloseWishPool);
                // The battle guide starts right away, without waiting for the queued wish-pool
                // close to succeed.
                if ( curClickGeneral == 1 )
                    NewComerGuideManager.Get().Guide((int)NCG_TYPE.NG_GO_FIGHT, 1);
                else
                    NewComerGuideManager.Get().Guide((int)NCG_TYPE.NG_GO_FIGHT_2, 1);
                break;
        }
    }

    /// <summary>
    /// Waits for the general icon board, then moves to step 4.
    /// </summary>
    bool LoadGeneralIconBd()
    {
        if (GeneralIconBoardManager.Get().board == null ||
            (GeneralIconBoardManager.Get().board != null && GeneralIconBoardManager.Get().board.active == false))
        {
            return false;
        }
        NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 4);
        return true;
    }

    /// <summary>
    /// Step 1 waits for the main board (to 2); step 2 waits for the general board (to 3); step 3
    /// moves to 4. Step 4 does nothing here, because LoadGoOutToBattle moves it to 5 once the
    /// countdown ends; step 5 reports completion.
    /// </summary>
    void GoOutToBattle(int curPartner)
    {
        switch (m_Item.m_iIndex)
        {
            case 1:
                new LoadCommond(LoadMainBd);
                break;
            case 2:
                new LoadCommond(LoadGeneral);
                break;
            case 3:
                NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 4);
                break;
            case 4:
                break;
            case 5:
                CurrentNewComerGuid_Compelte();
                break;
        }
    }

    /// <summary>
    /// Public predicate: false while m_fTimer is positive, then moves the current group to step 5.
    /// Note that ShowTimer only counts down for four groups.
    /// </summary>
    public bool LoadGoOutToBattle()
    {
        if (m_fTimer > 0)
        {
            return false;
        }

        NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 5);
        return true;
    }

    /// <summary>
    /// Shared by several handlers: waits for the main board, then moves the current group to step
    /// 2.
    /// </summary>
    bool LoadMainBd()
    {
        if (MainManager.Get().m_Broad == null ||
            (MainManager.Get().m_Broad != null && MainManager.Get().m_Broad.active == false))
        {
            return false;
        }

        NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 2);
        return true;
    }


    /// <summary>
    /// Sets the bubble intensify time to 0.3 and queues a wait that moves to the step after the
    /// current one. Example: called at step 5, the wait leads to step 6.
    /// </summary>
    void ShowIntensifyTime()
    {
        BubbleManager.Get().ReSetIntensifyTime(0.3f);

        new LoadCommond(LoadIntensify, (m_Item.m_iIndex + 1));

    }

    /// <summary>
    /// iwho 1 runs steps 1, 2, 3, 4, 5, 6, 8 and reports completion at 4. iwho 2 runs 1 through 8
    /// and reports completion at 5. Steps 4 to 6 pause through ShowIntensifyTime between steps.
    /// </summary>
    void Intensify(int iwho)
    {
        switch (m_Item.m_iIndex)
        {
            case 1:
                new LoadCommond(LoadMainBd);
                break;
            case 2:
                new LoadCommond(LoadRole, (object)3);
                break;
            case 3:
                NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 4);
                break;
            case 4:
                if (iwho == 1)
                {
                    CurrentNewComerGuid_Compelte();
                    ShowIntensifyTime();
                }
                else
                {
                    NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 5);
                }
                break;
            case 5:
                if ( iwho != 1 )
                {
                    CurrentNewComerGuid_Compelte();
                }
                ShowIntensifyTime();
                break;
            case 6:
                if (iwho != 1)
                {
                    ShowIntensifyTime();
                }
                else
                {
                    NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 8);
                }
                break;
            case 7:
                NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 8);
                break;
            // Hides the overlay and waits for the role board to close; for iwho 1 the next task
            // guide starts without waiting for that close.
            case 8:
                NewComerGuideManager.Get().Show(false);
                new LoadCommond(LoadRoleClose);
                if (iwho == 1)
                {
                    NewComerGuideManager.Get().Guide((int)NCG_TYPE.NG_ACCEPTTASK_3, 1);
                }
                break;
        }
    }

    /// <summary>
    /// Public predicate: false while BubbleManager's m_Data.m_fIntensifyTime is positive. The
    /// argument must be a boxed int and is the step to move to.
    /// </summary>
    public bool LoadIntensify(object arg)
    {
        if ( BubbleManager.Get().m_Data.m_fIntensifyTime > 0 )
        {
            return false;
        }

        NewComerGuideManager.Get().Guide(m_Item.m_iGroup, (int)arg);
        return true;
    }

    /// <summary>
    /// Step 1 waits for the main board (to 2); step 2 waits for the skill board (to 3); step 3
    /// moves to 4; step 4 reports completion.
    /// </summary>
    void PutOnSkill()
    {
        switch (m_Item.m_iIndex)
        {
            case 1:
                new LoadCommond(LoadMainBd);
                break;
            case 2:
                new LoadCommond(LoadSkill);
                break;
            case 3:
                NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 4);
                break;
            case 4:
                CurrentNewComerGuid_Compelte();
                break;
        }
    }

    /// <summary>
    /// Only step 1 is handled: it waits for the map tips board, which moves the guide to step 2.
    /// </summary>
    void ChangeSence(int curSence)
    {
        int index = m_Item.m_iIndex;

        switch (index)
        {
            case 1:
                new LoadCommond(LoadMiapTips);
                break;
        }
    }

    /// <summary>
    /// Step 2 sets the shop to open on its limited-time tab before waiting for it. Step 3 reports
    /// completion and jumps to 5, step 4 moves to 5, and step 5 waits for the shop, closes it and
    /// starts the gift guide.
    /// </summary>
    void ShopBuy()
    {
        switch (m_Item.m_iIndex)
        {
            case 1:
                new LoadCommond(LoadMainBd);
                break;
            case 2:
                ShopManager.Get().m_OpenTag = EMSHOPTAGTYPE.SHOPTAG_LIMTTIME;
                new LoadCommond(LoadShop);
                break;
            case 3:
                CurrentNewComerGuid_Compelte();
                NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 5);
                break;
            case 4:
                NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 5);
                break;
            case 5:
                new LoadCommond(LoadCloseShop);
                break;
        }
    }

    /// <summary>
    /// Queues the VIP close wait and reports completion at once, in the same click.
    /// </summary>
    void ChongZhi()
    {
        int index = m_Item.m_iIndex;

        switch (index)
        {
            case 1:
                new LoadCommond(LoadVip);
                CurrentNewComerGuid_Compelte();
                break;
        }
    }

    void EniterCopyScene_Skill()
    {
        switch (m_Item.m_iIndex)
        {
            case 1:
                NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 2);
                break;
            case 2:
                new LoadCommond(UseSkill);
                break;
        }
    }

    /// <summary>
    /// Keeps returning false while the player's level is below 3. After that it flies the first
    /// shortcut slot's sprite; the shortcut list must hold at least one entry.
    /// </summary>
    bool UseSkill()
    {
        if (GameMain.m_sGameMain.m_Me.GetLevel() < 3 )
        {
            return false;
        }
        //获取技能图标
        FlyManager.Get().Fly(ShortcutManager.Get().m_shortcutBroad.m_shortcutInfoList[0].m_shortcutSprite.gameObject, true);
        return true;
    }

    /// <summary>
    /// Step 1 restarts the bobbing from a zero hand offset and a ring scale of 120 by 120, then
    /// waits for the reward rotation animation (to 2); step 2 moves to 3; step 3 waits in
    /// LoadScene.
    /// </summary>
    void MapGradeAwad()
    {
        switch (m_Item.m_iIndex)
        {
            case 1:
                m_Item.m_delta = Vector3.zero;
                m_Item.m_Quandelta = new Vector3(120, 120, 0);
                new LoadCommond(Loadga);
                break;
            case 2:
                NewComerGuideManager.Get().Guide(m_Item.m_iGroup,3 );
                break;
            case 3:
                new LoadCommond(LoadScene);
                break;
        }
    }

    /// <summary>
    /// Step 1 moves to 2; step 2 waits for the bag (to 3); step 3 waits for the tooltip (to 4);
    /// step 4 reports completion and moves to 5; step 5 starts NG_INTENSIFY_2 and queues
    /// LoadCloseBag.
    /// </summary>
    void UseNewGifts()
    {
        switch (m_Item.m_iIndex)
        {
            case 1:
                NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 2);
                break;
            case 2:
                new LoadCommond(LoadBag);
                break;
            case 3:
                new LoadCommond(LoadToolTips);
                break;
            case 4:
                CurrentNewComerGuid_Compelte();
                NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 5);
                break;
            case 5:
                NewComerGuideManager.Get().Guide((int)NCG_TYPE.NG_INTENSIFY_2, 1);
                new LoadCommond(LoadCloseBag);
                break;
        }
    }

    /// <summary>
    /// Step 1 waits for today's sign-in board (to 2); step 2 reports completion.
    /// </summary>
    void SignIn()
    {
        switch (m_Item.m_iIndex)
        {
            case 1:
                new LoadCommond(LoadLianXuDengLuJiangLi);
                break;
            case 2:
                CurrentNewComerGuid_Compelte();
                break;
        }
    }

    /// <summary>
    /// Waits for the FaBao select board, then moves to step 4.
    /// </summary>
    bool LoadFaBao()
    {
        if (FaBaoSelectManager.Get().m_FaBaoSelectBroad == null ||
                (FaBaoSelectManager.Get().m_FaBaoSelectBroad != null && FaBaoSelectManager.Get().m_FaBaoSelectBroad.active == false))
        {
            return false;
        }

        NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 4);
        return true;
    }

    /// <summary>
    /// Generic wait for the role board; the boxed int argument is the step to move to, 3 or 4 in
    /// the handlers above.
    /// </summary>
    bool LoadRole(object objIndex)
    {
        if (RoleManager.Get().m_Broad == null ||
            (RoleManager.Get().m_Broad != null && RoleManager.Get().m_Broad.active == false))
        {
            return false;
        }


        NewComerGuideManager.Get().Guide(m_Item.m_iGroup, (int)objIndex);
        return true;
    }

    /// <summary>
    /// Succeeds only when the role board exists and is inactive; a missing board counts as not
    /// closed and keeps the wait false.
    /// </summary>
    bool LoadRoleClose()
    {
        if (RoleManager.Get().m_Broad == null ||
            (RoleManager.Get().m_Broad != null && RoleManager.Get().m_Broad.active == true))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Waits for the skill board, then moves to step 3.
    /// </summary>
    bool LoadSkill()
    {
        if (SkillManager.Get().m_skillBroad == null ||
            (SkillManager.Get().m_skillBroad != null && SkillManager.Get().m_skillBroad.active == false))
        {
            return false;
        }


        NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 3);
        return true;
    }

    /// <summary>
    /// Same rule as LoadRoleClose, for the skill board.
    /// </summary>
    bool LoadSkillClose()
    {
        if (SkillManager.Get().m_skillBroad == null ||
            (SkillManager.Get().m_skillBroad != null && SkillManager.Get().m_skillBroad.active == true))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Needs the NPC dialog open on task 1; any other task ID keeps it false. Moves to step 2.
    /// </summary>
    bool LoadNPCDialog()
    {
        if (NPCDialogManager.Get().m_npcDialogBroad == null ||
            (NPCDialogManager.Get().m_npcDialogBroad != null &&
            (NPCDialogManager.Get().m_npcDialogBroad.active == false || NPCDialogBroad.s_BaseDialog.taskID != 1)))
        {
            return false;
        }

        NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 2);
        return true;
    }

    /// <summary>
    /// Same as LoadNPCDialog, but the dialog must show task 2101.
    /// </summary>
    bool LoadNPCDialog2()
    {
        if (NPCDialogManager.Get().m_npcDialogBroad == null ||
            (NPCDialogManager.Get().m_npcDialogBroad != null &&
            (NPCDialogManager.Get().m_npcDialogBroad.active == false || NPCDialogBroad.s_BaseDialog.taskID != 2101)))
        {
            return false;
        }

        NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 2);
        return true;
    }

    bool LoadMiapTips()
    {
        if (MapTipsManager.Get().m_MapTipsBroad == null 
            || (MapTipsManager.Get().m_MapTipsBroad != null && MapTipsManager.Get().m_MapTipsBroad.active == false))
        {
            return false;
        }

        NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 2);
        return true;
    }

    /// <summary>
    /// Waits until the reward rotation animation has finished, then moves to step 2.
    /// </summary>
    bool Loadga()
    {
        if (!RewardManager.Get().m_IsFinishRotationAni)
        {
            return false;
        }
        NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 2);
        return true;
    }

    /// <summary>
    /// False while the player is in game state outside scene 1001; outside game state the scene is
    /// not checked. It also needs the NPC dialog open, and then starts group 2 at step 1 rather
    /// than the current group.
    /// </summary>
    bool LoadScene()
    {
        if (GameMain.m_sGameMain.m_CurSceneID != 1001 && GameMain.m_sGameMain.m_State == GAME_STATE.GAME_STATE_GAME)
        {
            return false;
        }

        if (NPCDialogManager.Get().m_npcDialogBroad == null ||
            (NPCDialogManager.Get().m_npcDialogBroad != null && NPCDialogManager.Get().m_npcDialogBroad.active == false))
        {
            return false;
        }

        NewComerGuideManager.Get().Guide(2, 1);
        return true;
    }

    /// <summary>
    /// Waits for the bag board, then moves to step 3.
    /// </summary>
    bool LoadBag()
    {
        if (BagManager.Get().mbd == null ||
            (BagManager.Get().mbd != null && BagManager.Get().mbd.active == false))
        {
            return false;
        }

        NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 3);
        return true;
    }

    /// <summary>
    /// Only checks that the bag board exists and is active; it does not close the bag or move the
    /// guide.
    /// </summary>
    bool LoadCloseBag()
    {
        if (BagManager.Get().mbd == null ||
            (BagManager.Get().mbd != null && BagManager.Get().mbd.active == false))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Waits for the tooltip board, then moves to step 4.
    /// </summary>
    bool LoadToolTips()
    {
        if (ToolTipManager.Get().m_Broad == null ||
            (ToolTipManager.Get().m_Broad != null && ToolTipManager.Get().m_Broad.active == false))
        {
            return false;
        }

        NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 4);
        return true;
    }


    /// <summary>
    /// Each call tests mTime.TimePass(5); once it passes, the operation lock is released and the
    /// guide moves to step 2.
    /// </summary>
    bool LoadYaoShuOver()
    {
        if (mTime.TimePass(5))
        {
            ForbidOperate.Get().ForbidOtherOperate(false, false);
            NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 2);

            return true;
        }
        return false;
    }

    /// <summary>
    /// False unless the sign-in board exists, is active and EverydayQianDaoBoard.m_bIsToDay is
    /// true; then moves to step 2.
    /// </summary>
    bool LoadLianXuDengLuJiangLi()
    {
        if ( EverydayQianDaoManager.Get().m_Board == null ||
             ( EverydayQianDaoManager.Get().m_Board != null 
               && ( ( EverydayQianDaoManager.Get().m_Board.active == false ) ||
                  ( EverydayQianDaoManager.Get().m_Board.active == true && EverydayQianDaoBoard.m_bIsToDay == false ) ))
           )
        {
            return false;
        }

        NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 2);
        return true;
    }

    /// <summary>
    /// Once the pool board is active it releases the operation lock, removes the tip, selects the
    /// reward partner and moves to step 3.
    /// </summary>
    bool LoadWishPool()
    {
        if (WishPoolManager.Get().m_WishPoolBroad == null ||
            (WishPoolManager.Get().m_WishPoolBroad != null 
                && WishPoolManager.Get().m_WishPoolBroad.active == false))
        {
            return false;
        }
        ForbidOperate.Get().ForbidOtherOperate(false, false);
        TipsBoardManager.Get().DeleteTip();

        WishPoolManager.Get().SetPartner(WishPoolManager.Get().m_RewardPartnerId);

        NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 3);
        return true;
    }

    /// <summary>
    /// Waits for the pool board to be open, then hides it; the guide is not moved here.
    /// </summary>
    bool LoadCloseWishPool()
    {
        if (WishPoolManager.Get().m_WishPoolBroad == null ||
            (WishPoolManager.Get().m_WishPoolBroad != null
                && WishPoolManager.Get().m_WishPoolBroad.active == false))
        {
            return false;
        }

        WishPoolManager.Get().Show(false);
        return true;
    }

    /// <summary>
    /// Keeps returning false until CloseVip() succeeds, then refreshes the VIP button and starts
    /// NG_COME_JIANGLI_2 at step 1.
    /// </summary>
    bool LoadVip()
    {
        if (!VipAndLeiChongBoardManager.Get().CloseVip())
        {
            return false;
        }
        MusterManager.Get().mbd.CheckVipBut();
        NewComerGuideManager.Get().Guide((int)NCG_TYPE.NG_COME_JIANGLI_2, 1);
        return true;
    }

    /// <summary>
    /// Shared by Train and GoOutToBattle: waits for the general board, then moves to step 3.
    /// </summary>
    bool LoadGeneral()
    {
        if ( GeneralManager.Get().m_Broad == null ||
            (GeneralManager.Get().m_Broad != null && GeneralManager.Get().m_Broad.active == false) )
        {
            return false;
        }
        NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 3);
        return true;
    }

    /// <summary>
    /// Same rule as LoadRoleClose, for the general board.
    /// </summary>
    bool LoadGeneralClose()
    {
        if (GeneralManager.Get().m_Broad == null ||
            (GeneralManager.Get().m_Broad != null && GeneralManager.Get().m_Broad.active == true))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Shared by ShopBuy and ShopRefinedGift: waits for the shop board, then moves to step 3.
    /// </summary>
    bool LoadShop()
    {
        if ( ShopManager.Get().m_Broad == null ||
            (  ShopManager.Get().m_Broad != null && ShopManager.Get().m_Broad.active == false) )
        {
            return false;
        }

        NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 3);
        return true;
    }

    /// <summary>
    /// Waits for the shop to be open, closes it and starts the gift guide at step 1.
    /// </summary>
    bool LoadCloseShop()
    {
        if ( ShopManager.Get().m_Broad == null ||
            (ShopManager.Get().m_Broad != null && ShopManager.Get().m_Broad.active == false) )
        {
            return false;
        }

        ShopManager.Get().Show(false);
        NewComerGuideManager.Get().Guide((int)NCG_TYPE.NG_USE_NEWGIFTS, 1);
        return true;
    }

    /// <summary>
    /// Sends one message with m_iGuidIndex 1, the same whatever group or step is current. Most
    /// handlers call it at click time, before queuing their wait.
    /// </summary>
    void CurrentNewComerGuid_Compelte()
    {
        SendNewComerGuidMsg msg = new SendNewComerGuidMsg();
        msg.m_iGuidIndex = 1;
        msg.Send();
    }
}
