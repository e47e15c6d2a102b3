/*
 * Drives the on-screen skill shortcut bar. Start registers it with ShortcutManager, binds each
 * slot to the player's shortcut dictionary and draws it. ShowShortcut and RefreshCDSprite turn a
 * slot's ShortcutData into an icon and a cooldown fill, read from SkillManager and CDManager. A
 * single marker sprite, m_BookSkillSprite, sits over the slot whose skill group matches
 * SkillManager.m_lastbookskill, and UseShortcut moves it. Slots 1 to 3 also have a burst
 * animation: AddSkillBoomAni attaches a UISpriteAnimation, and Update removes it once the last
 * frame is reached.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ShortcutBroad : MonoBehaviour
{
    public Table m_skilltable;
    public List<ShortcutInfo> m_shortcutInfoList = new List<ShortcutInfo>();
    public UIFont m_font;
    /// <summary>
    /// Shared with the player's data rather than copied, so slot edits made through
    /// ShortcutInfo.m_shortcutdata write into the player's dictionary.
    /// </summary>
    public Dictionary<int, ShortcutData> m_dicShortcutList;
    /// <summary>
    /// Only indices 1 to 3 are filled in Start.
    /// </summary>
    private UISprite[] m_sprSkillBomAni = new UISprite[4];
    public ShortcutInfo m_lianjiShortcutInfo;
    public UISprite m_BookSkillSprite;
    private UISpriteAnimation[] m_SkillAnimation = new UISpriteAnimation[4];
    private GameObject[] m_objSkillAni = new GameObject[4];
    private GameObject m_Shortcut_BombAniObj;
    private UISprite m_Shortcut_BombCurrentFrame;
    /// <summary>
    /// Cooldown channel mapped to the skill id and slot last booked through UseShortcut; a later
    /// booking on the same channel replaces the entry.
    /// </summary>
    public Dictionary<int, SkillInfoStruct> m_SkillList = new Dictionary<int, SkillInfoStruct>();
    public ShortcutData m_lastDragShortcutData = new ShortcutData();

    private void Start()
    {
        ShortcutManager.Get().m_shortcutBroad = this;
        this.m_font = GameUI.Get().m_MyFont;
        // The atlas must be set before InitClose runs, because ShowShortcut assigns it to every
        // skill icon. This also needs at least two slots in the list.
        ShortcutManager.S_SKILLATLAS = this.m_shortcutInfoList[1].m_cdSprite.atlas;
        base.gameObject.GetComponent<UIAnchor>().uiCamera = GameUI.Get().m_UICamera;
        this.m_skilltable = TableManager.Get().GetTableFrom("skill_main");
        this.m_dicShortcutList = GameMain.m_sGameMain.m_Me.m_Data.m_dicShortcutList;
        base.transform.FindChild("Shortcuts/Shortcut0").GetComponent<ShortcutInfo>().m_shortcutSprite.alpha = 0.5882353f;
        this.SetFont();
        this.InitClose();
        MainManager.Get().SetShortcutUI();
        NewComerGuideManager.Get().m_Dic[0x2a].Add(1, base.transform.FindChild("Shortcuts/Shortcut1").gameObject);
        NewComerGuideManager.Get().m_Dic[4].Add(3, base.transform.FindChild("Shortcuts/Shortcut1").gameObject);
        NewComerGuideManager.Get().m_Dic[4].Add(2, base.transform.FindChild("Shortcuts/Shortcut0").gameObject);
        // Slot 0 gets no burst animation. Each other slot's effect is hidden by zero scale, and
        // its animation component is removed so it stays idle until AddSkillBoomAni adds a fresh
        // one.
        for (int i = 1; i < 4; i++)
        {
            this.m_sprSkillBomAni[i] = base.transform.FindChild("Shortcuts/Shortcut" + i + "/SkillAni/Shortcut Bomb").gameObject.GetComponent<UISprite>();
            this.m_sprSkillBomAni[i].transform.parent.localScale = Vector3.zero;
            this.m_objSkillAni[i] = base.transform.FindChild("Shortcuts/Shortcut" + i + "/SkillAni/Shortcut Bomb").gameObject;
            UnityEngine.Object.Destroy(this.m_objSkillAni[i].GetComponent<UISpriteAnimation>());
        }
    }

    /// <summary>
    /// The default -1 does nothing. A valid index is 1 to 3, the only ones set up in Start. The
    /// restarted animation is then cleared by PlaySkillAni.
    /// </summary>
    public void AddSkillBoomAni(int index = -1)
    {
        if (index != -1)
        {
            this.m_sprSkillBomAni[index].spriteName = "baodian01";
            this.m_sprSkillBomAni[index].transform.parent.localScale = Vector3.one;
            // A new component starts from the first frame; reusing one would not replay the
            // non-looping animation.
            this.m_objSkillAni[index].AddComponent("UISpriteAnimation");
            this.m_SkillAnimation[index] = base.transform.FindChild("Shortcuts/Shortcut" + index + "/SkillAni/Shortcut Bomb").gameObject.GetComponent<UISpriteAnimation>();
            this.m_SkillAnimation[index].framesPerSecond = 6;
            this.m_SkillAnimation[index].loop = false;
            this.m_SkillAnimation[index].namePrefix = "baodian0";
        }
    }

    private void PlaySkillAni()
    {
        for (int i = 1; i < 4; i++)
        {
            // A frame name ending in 06 counts as the end. The effect is reset to frame 01, hidden
            // and stripped of its animation.
            if (this.m_sprSkillBomAni[i].spriteName == "baodian06")
            {
                this.m_sprSkillBomAni[i].spriteName = "baodian01";
                this.m_objSkillAni[i].transform.parent.localScale = Vector3.zero;
                UnityEngine.Object.Destroy(this.m_objSkillAni[i].GetComponent<UISpriteAnimation>());
            }
        }
    }

    private void Update()
    {
        if (ShortcutManager.Get().m_shortcutBroad != null)
        {
            this.PlaySkillAni();
        }
    }

    private void SetFont()
    {
        // Sent to every child; children without SetLabel or SetLabelSize are skipped.
        base.gameObject.BroadcastMessage("SetLabel", this.m_font, SendMessageOptions.DontRequireReceiver);
        base.gameObject.BroadcastMessage("SetLabelSize", 0x16, SendMessageOptions.DontRequireReceiver);
    }

    public void InitClose()
    {
        this.m_dicShortcutList = GameMain.m_sGameMain.m_Me.m_Data.m_dicShortcutList;
        foreach (ShortcutInfo info in this.m_shortcutInfoList)
        {
            info.m_cdSprite.fillAmount = 0f;
            info.m_shortcutSprite.color = Color.clear;
        }
        // Needs a dictionary key for each index below iShortcutCount; a missing key throws before
        // the remaining slots are drawn.
        for (int i = 0; i < ShortcutManager.iShortcutCount; i++)
        {
            this.m_shortcutInfoList[i].m_shortcutdata = this.m_dicShortcutList[i];
            this.ShowShortcut(this.m_shortcutInfoList[i]);
        }
        this.m_lianjiShortcutInfo.m_cdSprite.fillAmount = 0f;
    }

    public void ShowShortcut(ShortcutInfo scInfo)
    {
        if (scInfo.m_shortcutdata.m_shortcutID == 0)
        {
            scInfo.m_cdSprite.fillAmount = 0f;
            scInfo.m_shortcutSprite.color = Color.clear;
            // The marker is hidden only if it currently sits on this slot.
            if (this.m_BookSkillSprite.transform.localPosition == scInfo.transform.localPosition)
            {
                this.m_BookSkillSprite.gameObject.active = false;
            }
        }
        else
        {
            this.RefreshCDSprite(scInfo);
            if (scInfo.m_shortcutdata.m_shortcutType == 1)
            {
                scInfo.m_shortcutSprite.color = Color.white;
                // The icon is named by skill group, the id divided by m_skillspellLengthx. If that
                // divisor were 100, ids 1201 and 1203 would both use sprite "12".
                string str = (scInfo.m_shortcutdata.m_shortcutID / SkillManager.Get().m_skillspellLengthx).ToString();
                scInfo.m_shortcutSprite.atlas = ShortcutManager.S_SKILLATLAS;
                scInfo.m_shortcutSprite.spriteName = str;
                scInfo.m_shortcutSprite.alpha = 0.5882353f;
                if (scInfo.m_shortcutdata.m_shortcutID / SkillManager.Get().m_skillspellLengthx == (SkillManager.Get().m_lastbookskill / SkillManager.Get().m_skillspellLengthx))
                {
                    int slotPos = this.m_shortcutInfoList.IndexOf(scInfo);
                    // Only the first eight slot positions can host the marker; a slot not found in
                    // the list gives -1 and is skipped.
                    if ((slotPos >= 0) && (slotPos <= 7))
                    {
                        this.BookSkillBySlot(slotPos);
                    }
                }
            }
            RaycastHit hit;
            // If the cursor is already over this slot's collider (matched by name), OnHover is
            // sent again so hover feedback reflects the new content.
            if (Physics.Raycast(GameUI.Get().m_UICamera.ScreenPointToRay(Input.mousePosition), out hit) && (hit.collider.name == scInfo.name))
            {
                scInfo.SendMessage("OnHover", true, SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    public void SendDelShortcut(int slotid)
    {
        // Only asks for deletion; the slot changes when RecvDelShortcut is called.
        new SkillDelSlotMsg { slotTypeID = 2, slotPos = slotid }.Send();
    }

    public void RecvDelShortcut(int slotid)
    {
        this.m_shortcutInfoList[slotid].m_cdSprite.fillAmount = 0f;
        // Only the data id is cleared here; the caller draws the slot again (ShowShortcut).
        this.m_shortcutInfoList[slotid].m_shortcutdata.m_shortcutID = 0;
    }

    public void UseShortcut(int slotPos)
    {
        ShortcutData data = this.m_shortcutInfoList[slotPos].m_shortcutdata;
        if (data.m_shortcutID != 0)
        {
            // While that manager is open, shortcuts are refused and flow word 23012 is shown
            // instead.
            if (LunHuiShiLianPrepareManager.Get().m_isOpen)
            {
                ScreenFlowWordMgr.Get().Add(23012);
            }
            else if (data.m_shortcutType == 1)
            {
                int lastbookskill = data.m_shortcutID;
                // This compares exact ids, while the marker logic compares skill groups.
                if (lastbookskill != SkillManager.Get().m_lastbookskill)
                {
                    // Clears the old marker and resets m_lastbookskill to 0, but only if some slot
                    // still holds that skill's group.
                    this.BookFinish(SkillManager.Get().m_lastbookskill);
                    SkillManager.Get().BookSkill(slotPos, data.m_shortcutID);
                    SkillInfoStruct struct1 = new SkillInfoStruct {
                        id = data.m_cdchannel,
                        pos = slotPos
                    };
                    if (this.m_SkillList.ContainsKey(data.m_cdchannel))
                    {
                        this.m_SkillList[data.m_cdchannel] = struct1;
                    }
                    else
                    {
                        this.m_SkillList.Add(data.m_cdchannel, struct1);
                    }
                }
            }
        }
    }

    public void UpdateSlotInfoView(int slotPos, int shortcutType, int shortcutId, int channelid)
    {
        ShortcutInfo scInfo = this.m_shortcutInfoList[slotPos];
        scInfo.m_shortcutdata.m_shortcutType = shortcutType;
        if (shortcutId != 0)
        {
            // The id is snapped to the first id of its group. With a divisor of 100, 1237 becomes
            // 12*100+1 = 1201. An id of 0 keeps the slot empty.
            scInfo.m_shortcutdata.m_shortcutID = ((shortcutId / SkillManager.Get().m_skillspellLengthx) * SkillManager.Get().m_skillspellLengthx) + 1;
        }
        else
        {
            scInfo.m_shortcutdata.m_shortcutID = shortcutId;
        }
        scInfo.m_shortcutdata.m_cdchannel = channelid;
        this.ShowShortcut(scInfo);
    }

    public void RefreshAllCDSprites()
    {
        foreach (ShortcutInfo info in this.m_shortcutInfoList)
        {
            // Slots without data are skipped here, though ShowShortcut and RefreshCDSprite
            // themselves assume data is present.
            if (info.m_shortcutdata != null)
            {
                this.RefreshCDSprite(info);
            }
        }
    }

    public void RefreshCDSprite(ShortcutInfo scInfo)
    {
        scInfo.m_cdSprite.fillAmount = 0f;
        // For skills, the channel comes from the skill's m_waitCDChannel whenever the skill is
        // known, so a stale stored channel is overwritten.
        if (scInfo.m_shortcutdata.m_shortcutType == 1)
        {
            SkillAttr skillByID = SkillManager.Get().GetSkillByID(scInfo.m_shortcutdata.m_shortcutID);
            if (skillByID != null)
            {
                scInfo.m_shortcutdata.m_cdchannel = skillByID.m_waitCDChannel;
            }
        }
        float cDPercent = 0f;
        // Channels 0 and 1 leave the slot's own fill at 0.
        if (scInfo.m_shortcutdata.m_cdchannel > 1)
        {
            cDPercent = CDManager.Get().GetCDPercent(scInfo.m_shortcutdata.m_cdchannel);
            scInfo.m_cdSprite.fillAmount = cDPercent;
        }
        // When the slot shows no cooldown, channel 1's percentage is drawn on m_lianjiShortcutInfo
        // instead. A slot with an active cooldown leaves that overlay untouched.
        if (cDPercent == 0f)
        {
            cDPercent = CDManager.Get().GetCDPercent(1);
            this.m_lianjiShortcutInfo.m_cdSprite.fillAmount = cDPercent;
        }
    }

    public void BookSkillBySlot(int slotPos)
    {
        // The marker is moved to the slot's local position, so it needs to share the slot's parent
        // space.
        this.m_BookSkillSprite.transform.localPosition = this.m_shortcutInfoList[slotPos].transform.localPosition;
        this.m_BookSkillSprite.gameObject.active = true;
    }

    public void BookSkillBySkill(int skillid)
    {
        // Stops at the first slot whose id is non-zero and in the same group as skillid; later
        // matches are ignored.
        for (int i = 0; i < this.m_shortcutInfoList.Count; i++)
        {
            if ((this.m_shortcutInfoList[i].m_shortcutdata.m_shortcutID != 0) && ((this.m_shortcutInfoList[i].m_shortcutdata.m_shortcutID / SkillManager.Get().m_skillspellLengthx) == (skillid / SkillManager.Get().m_skillspellLengthx)))
            {
                this.m_BookSkillSprite.transform.localPosition = this.m_shortcutInfoList[i].transform.localPosition;
                this.m_BookSkillSprite.gameObject.active = true;
                break;
            }
        }
    }

    public void BookFinish(int skillid)
    {
        foreach (ShortcutInfo info in this.m_shortcutInfoList)
        {
            // Empty slots are excluded; otherwise an empty slot would match any skillid below the
            // divisor, whose group is 0.
            if ((info.m_shortcutdata.m_shortcutID != 0) && ((info.m_shortcutdata.m_shortcutID / SkillManager.Get().m_skillspellLengthx) == (skillid / SkillManager.Get().m_skillspellLengthx)))
            {
                this.m_BookSkillSprite.gameObject.active = false;
                SkillManager.Get().m_lastbookskill = 0;
                break;
            }
        }
    }
}
