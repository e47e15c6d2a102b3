/*
 * A shortcut-bar slot that turns clicks, presses, drags and drops into skill slot messages for the
 * server. Drags push a code and a skill ID into ItemManegerEx: 100 from the skill board, 101 from
 * another slot. OnDrop pops them and sends delete and add messages to clear duplicates and to
 * place or swap skills. ShortcutBroad.m_lastDragShortcutData carries the source slot from OnDrag
 * to OnDrop. Names choose the behavior: names containing "Shortcut" skip drag and drop, and
 * "Shortcut0" is the attack button.
 */
using System;
using StepData;

public class ShortcutInfo : UnityEngine.MonoBehaviour
{
    public ShortcutData m_shortcutdata = null;    
    public UINewFilledSprite m_cdSprite;
    public UISprite m_shortcutSprite;

    void Start()
    {        
        if (this.name == "ShortCutBtn1")
        {
            // Only the three ShortCutBtn objects bind data here; every other object keeps null at
            // this point.
            m_shortcutdata = ShortcutManager.Get().m_dicShortcutList[0];            
        }
        else if (this.name == "ShortCutBtn2")
        {
            m_shortcutdata = ShortcutManager.Get().m_dicShortcutList[1];            
        }
        else if (this.name == "ShortCutBtn3")
        {
            m_shortcutdata = ShortcutManager.Get().m_dicShortcutList[2];
        }
    }

    void OnClick()
    {
        if (this.name == "Shortcut0")
        {
            SkillManager.Get().AttackNearMonster();
        }
        else
        {
            // The shortcut is used only for a bound, non-empty slot whose name lacks
            // "ShortCutBtn", so the ShortCutBtn slots never call UseShortcut.
            if( m_shortcutdata != null && m_shortcutdata.m_shortcutID != 0 && !this.name.Contains("ShortCutBtn") )
                ShortcutManager.Get().m_shortcutBroad.UseShortcut(m_shortcutdata.m_slotPos);
        }

        // On share and home maps, a click assigns the skill currently selected on the fali board
        // to this slot. The last character of the name is the one-based slot number, so
        // ShortCutBtn2 is sent as slotPos 1. A non-digit or 0 stops here.
        if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_SHARE || GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_MYHOME)
        {
            String slotstr = this.name.Substring(this.name.Length - 1, 1);
            int slotindex;
            if (!int.TryParse(slotstr, out slotindex) || slotindex == 0)
                return;

            new SkillAddSlotMsg()
            {
                slotPos = slotindex - 1,
                skillID = SkillManager.Get().m_skillBroad.m_curFaliSkillInfo.m_skillAttr.m_skillID + SkillManager.Get().m_skillBroad.m_curFaliSkillInfo.m_skillAttr.m_skillLevel - 1,
                slotTypeID = 2,
                shortcuttype = 1
            }.Send();

            // Afterwards, every other type-1 slot holding the same base skill ID gets a delete
            // message, so the skill ends up in one slot only.
            for (int i = 0; i < ShortcutManager.Get().m_shortcutBroad.m_shortcutInfoList.Count; i++)
            {
                if (ShortcutManager.Get().m_shortcutBroad.m_shortcutInfoList[i].m_shortcutdata.m_shortcutID ==
                    SkillManager.Get().m_skillBroad.m_curFaliSkillInfo.m_skillAttr.m_skillID &&
                    ShortcutManager.Get().m_shortcutBroad.m_shortcutInfoList[i].m_shortcutdata.m_slotPos != (slotindex - 1) &&
                    ShortcutManager.Get().m_shortcutBroad.m_shortcutInfoList[i].m_shortcutdata.m_shortcutType == 1)
                {
                    new SkillDelSlotMsg()
                    {
                        // The level comes from GetSkillByID, not from the selected entry; the ID
                        // is the base plus that level minus one.
                        skillID = SkillManager.Get().m_skillBroad.m_curFaliSkillInfo.m_skillAttr.m_skillID + SkillManager.Get().GetSkillByID(SkillManager.Get().m_skillBroad.m_curFaliSkillInfo.m_skillAttr.m_skillID).m_skillLevel - 1,
                        slotTypeID = 2,
                        shortcuttype = ShortcutManager.Get().m_shortcutBroad.m_shortcutInfoList[i].m_shortcutdata.m_shortcutType,
                        slotPos = ShortcutManager.Get().m_shortcutBroad.m_shortcutInfoList[i].m_shortcutdata.m_slotPos
                    }.Send();
                }
            }
        }
    }

    void OnPress(bool pressed)
    {
        // Gives press feedback with full alpha while held and 120/255 (about 0.47) after release.
        // This applies only to the attack button or a bound, non-empty slot.
        if (this.name == "Shortcut0" || ( m_shortcutdata != null && m_shortcutdata.m_shortcutID != 0 && !this.name.Contains("ShortCutBtn")))
        {
            if (pressed)
            {
                m_shortcutSprite.alpha = 1.0f;
            }
            else
            {
                m_shortcutSprite.alpha = 120.0f / 255;
            }
        }
    }

    void OnSelect()
    {
        OnDrop(null);
    }
    //接受Drop后的动作
    void OnDrop(UnityEngine.GameObject dragedObj)
    {
        if (this.name.Contains("Shortcut"))
        {
            return;
        }
        byte type;
        int data;
        // pop yields the code and ID from the last push: 100 is an add from the skill board and
        // 101 a move from a slot. Any other code does nothing.
        ItemManegerEx.Get().pop(out type, out data);
        if (type == 100)//add
        {
            //找到之前所拥有相同技能通过正邪判断
            for (int i = 0; i < ShortcutManager.Get().m_shortcutBroad.m_shortcutInfoList.Count; i++)
            {
                // Two skills count as the same when integer division by m_skillspellLengthx gives
                // equal results. With 100, IDs 1203 and 1250 both give 12, so the old type-1 slot
                // is cleared before the add.
                if ((data / SkillManager.Get().m_skillspellLengthx) == 
                    (ShortcutManager.Get().m_shortcutBroad.m_shortcutInfoList[i].m_shortcutdata.m_shortcutID / SkillManager.Get().m_skillspellLengthx) &&
                    ShortcutManager.Get().m_shortcutBroad.m_shortcutInfoList[i].m_shortcutdata.m_shortcutType == 1)
                {
                    new SkillDelSlotMsg()
                    {
                        skillID = ShortcutManager.Get().m_shortcutBroad.m_shortcutInfoList[i].m_shortcutdata.m_shortcutID + SkillManager.Get().GetSkillByID(ShortcutManager.Get().m_shortcutBroad.m_shortcutInfoList[i].m_shortcutdata.m_shortcutID).m_skillLevel - 1,
                        slotTypeID = 2,
                        shortcuttype = ShortcutManager.Get().m_shortcutBroad.m_shortcutInfoList[i].m_shortcutdata.m_shortcutType,
                        slotPos = ShortcutManager.Get().m_shortcutBroad.m_shortcutInfoList[i].m_shortcutdata.m_slotPos
                    }.Send();
                }
            }

            new SkillAddSlotMsg()
            {
                slotPos = m_shortcutdata.m_slotPos,
                skillID = data + SkillManager.Get().GetSkillByID(data).m_skillLevel - 1,
                slotTypeID = 2,
                shortcuttype = 1
            }.Send();


        }
        else if (type == 101)//move
        {
            //交换两个坑里的东西
            for (int i = 0; i < ShortcutManager.Get().m_shortcutBroad.m_shortcutInfoList.Count; i++)
            {
                // Inside this branch type is 101, so the comparison matches the entry whose
                // slotPos is 0, and break limits the exchange to one pass.
                if (ShortcutManager.Get().m_shortcutBroad.m_shortcutInfoList[i].m_shortcutdata.m_slotPos == (type - 101))
                {
                    // If this slot is occupied, the two skills swap: this slot's skill goes to the
                    // drag source and the dragged skill comes here. If it is empty, the dragged
                    // skill is simply added here.
                    if (m_shortcutdata.m_shortcutID != 0)
                    {
                        new SkillAddSlotMsg()
                        {
                            slotPos = ShortcutManager.Get().m_shortcutBroad.m_lastDragShortcutData.m_slotPos,
                            skillID = m_shortcutdata.m_shortcutID + SkillManager.Get().GetSkillByID(m_shortcutdata.m_shortcutID).m_skillLevel - 1,
                            slotTypeID = 2,
                            shortcuttype = m_shortcutdata.m_shortcutType
                        }.Send();

                        new SkillAddSlotMsg()
                        {
                            slotPos = m_shortcutdata.m_slotPos,
                            skillID = ShortcutManager.Get().m_shortcutBroad.m_lastDragShortcutData.m_shortcutID + SkillManager.Get().GetSkillByID(ShortcutManager.Get().m_shortcutBroad.m_lastDragShortcutData.m_shortcutID).m_skillLevel - 1,
                            slotTypeID = 2,
                            shortcuttype = ShortcutManager.Get().m_shortcutBroad.m_lastDragShortcutData.m_shortcutType
                        }.Send();
                    }
                    else
                    {
                        new SkillAddSlotMsg()
                        {
                            slotPos = m_shortcutdata.m_slotPos,
                            skillID = data + SkillManager.Get().GetSkillByID(data).m_skillLevel - 1,
                            slotTypeID = 2,
                            shortcuttype = 1
                        }.Send();
                    }



                    break;
                }
            }

            // Only the move branch clears the source ID and ItemManegerEx.
            ShortcutManager.Get().m_shortcutBroad.m_lastDragShortcutData.m_shortcutID = 0;


            ItemManegerEx.Get().clear();
        }
    }


    void OnDrag()
    {
        if (this.name.Contains("Shortcut"))
        {
            return;
        }

        // A slot whose ID equals the pending drag source's ID is not dragged again.
        if (ShortcutManager.Get().m_shortcutBroad.m_lastDragShortcutData.m_shortcutID == this.m_shortcutdata.m_shortcutID)
        {
            return;
        }

        // Dragging a filled slot records it as the source and at once asks the server to remove
        // the skill from it; the drop adds it again.
        if (m_shortcutdata.m_shortcutID > 0)
        {
            ItemManegerEx.Get().push(101, m_shortcutdata.m_shortcutID, ShortcutManager.S_SKILLATLAS, SkillManager.Get().GetSkillByID(this.m_shortcutdata.m_shortcutID).m_iconname);
            ShortcutManager.Get().m_shortcutBroad.m_lastDragShortcutData.m_slotPos = m_shortcutdata.m_slotPos;
            ShortcutManager.Get().m_shortcutBroad.m_lastDragShortcutData.m_shortcutID = m_shortcutdata.m_shortcutID;
            ShortcutManager.Get().m_shortcutBroad.m_lastDragShortcutData.m_shortcutType = m_shortcutdata.m_shortcutType;


            new SkillDelSlotMsg()
            {
                skillID = m_shortcutdata.m_shortcutID + SkillManager.Get().GetSkillByID(m_shortcutdata.m_shortcutID).m_skillLevel - 1,
                slotTypeID = 2,
                shortcuttype = m_shortcutdata.m_shortcutType,
                slotPos = m_shortcutdata.m_slotPos
            }.Send();
        }
    }

}
