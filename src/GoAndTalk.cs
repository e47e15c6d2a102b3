using UnityEngine;

/// <summary>
/// Takes the player to an NPC and opens its talk: it asks for the NPC's map when the player is
/// elsewhere, waits until the map is entered and the NPC is there, then walks to it; on arrival the
/// NPC's dialog opens (NPCDialogManager.MoveStopNpcTalkWinPointTo). Made, it registers itself.
/// </summary>
public class GoAndTalk : Commond
{
    int m_MapID;
    int m_NpcID;
    bool m_bRequested = false;

    public GoAndTalk(int mapID, int npcID)
    {
        m_CommondType = COMMOND_TYPE.NORMAL;
        m_MapID = mapID;
        m_NpcID = npcID;
        CommondManager.Get().AddCommond(this);
    }

    public override COMMOND_EXC_TYPE Excute()
    {
        if (GameMain.m_sGameMain.m_CurSceneID != m_MapID)
        {
            // Asked once; a refused change (fight, home map) leaves the walk waiting for the map.
            if (!m_bRequested)
            {
                m_bRequested = true;
                GameMain.m_sGameMain.RequestChangeScene(m_MapID);
            }
            return COMMOND_EXC_TYPE.EXC_TYPE_FAIL;
        }

        if (GameMain.m_sGameMain.m_State != GAME_STATE.GAME_STATE_GAME)
        {
            return COMMOND_EXC_TYPE.EXC_TYPE_FAIL;
        }

        MyObj npc = ObjManager.Get().GetNpcByNpcID(m_NpcID);
        if (npc == null)
        {
            return COMMOND_EXC_TYPE.EXC_TYPE_FAIL;
        }

        GameMain.m_sGameMain.m_Me.MoveTo(npc.GetPosition(), OnArrive, m_NpcID);
        return COMMOND_EXC_TYPE.EXC_TYPE_OK;
    }

    void OnArrive(int npcid)
    {
        NPCDialogManager.Get().MoveStopNpcTalkWinPointTo(npcid);
    }
}
