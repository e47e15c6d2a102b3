/*
 * Decodes a failed skill-use reply and acts only when the caster GUID is the player held in
 * GameMain's m_Me. Execute parses first, because every check reads fields that UnFomatMsg fills.
 * Some error codes show a floating text, and code 7 rebooks the skill instead. After that, if the
 * caster resolves to an ObjMonster, it clears SkillManager's combo send flag for group-1 skills
 * and finishes the shortcut booking.
 */
using System.Collections;
using System.Security.Cryptography;
using System;

public class RecvUseSkillFailMsg : NetMsg
{
    private static ArrayList errorInfo = new ArrayList();
    public byte errorcode;
    public long m_GUID;
    public long m_TargetGUID;
    public int m_SkillID;
    public float m_X;
    public float m_Y;

    public RecvUseSkillFailMsg()
    {
        this.m_ID = 315;
        this.m_MsgLen = 0;
        this.m_Secret = 0x237;
    }

    public override byte[] FomatMsg()
    {
        return null;
    }

    public override NetMsg Clone()
    {
        return new RecvUseSkillFailMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        this.UnFomatMsg(Data, Index, Cnt);
        // A reply about any other caster returns here, before any text, rebook or reset.
        if (this.m_GUID != GameMain.m_sGameMain.m_Me.GetGUID())
        {
            return;
        }
        // Code zero returns before everything below, so the combo flag and the shortcut booking
        // are left as they were.
        if (this.errorcode == 0)
        {
            return;
        }
        if ((this.errorcode == 11) && ((this.m_SkillID / SkillManager.Get().m_skillidLengthx) != 1))
        {
            ScreenFlowWordMgr.Get().Add(0x27bb);
        }
        else if (this.errorcode == 7)
        {
            if ((this.m_SkillID / SkillManager.Get().m_skillidLengthx) != 1)
            {
                // A rebooked skill is not marked finished: the BookFinish call below skips code 7.
                SkillManager.Get().ReBookSkill(this.m_SkillID);
            }
        }
        else if (this.errorcode == 9)
        {
            ScreenFlowWordMgr.Get().Add(0x27bd);
        }
        else if (this.errorcode == 0x1f)
        {
            ScreenFlowWordMgr.Get().Add(0x27be);
        }
        else if (this.errorcode == 0x35)
        {
            ScreenFlowWordMgr.Get().Add(0x61ef);
        }
        // An unknown GUID, or an object that is not an ObjMonster, stops here after the text has
        // already been shown.
        ObjMonster caster = ObjManager.Get().GetObjByGUID(this.m_GUID) as ObjMonster;
        if (caster == null)
        {
            return;
        }
        if ((this.m_SkillID / SkillManager.Get().m_skillidLengthx) == 1)
        {
            SkillManager.Get().m_currentComboSkillMsgSend = false;
        }
        if ((ShortcutManager.Get().m_shortcutBroad != null) && (this.errorcode != 7))
        {
            ShortcutManager.Get().m_shortcutBroad.BookFinish(this.m_SkillID);
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        this.UnFormatHead();
        this.errorcode = NetMsg.UnFormatByte();
        this.m_GUID = NetMsg.UnFormatInt64();
        this.m_TargetGUID = NetMsg.UnFormatInt64();
        this.m_SkillID = NetMsg.UnFormatInt();
        float halfWidth = 0.5f * GameMain.m_sGameMain.m_SceneSize.x;
        float halfDepth = 0.5f * GameMain.m_sGameMain.m_SceneSize.z;
        // Coordinates arrive as fixed-point ints in 1/1024 units and are shifted so the scene
        // centre is 0. For example, 51200 in a scene 100 wide gives 50 - 50 = 0.
        this.m_X = (((float) NetMsg.UnFormatInt()) / 1024f) - halfWidth;
        this.m_Y = (((float) NetMsg.UnFormatInt()) / 1024f) - halfDepth;
        NetMsg.EndUnFormat();
    }
}
