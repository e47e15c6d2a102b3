/*
 * Keeps the target info panel in step with the selected object. Show(ObjMonster, ...) filters out
 * excluded objects, copies the object's stats into the shared ObjectData, opens the board and
 * requests the object's buff list from the server. Each copy routine clears ObjectData first, then
 * refreshes the board with an "npc" or "mpc" tag. Hiding the panel clears the data and drops the
 * player's current target.
 */
using UnityEngine;
public class ObjectManager : UIBase
{
    static ObjectManager m_Manager = null;

    public ObjectNewBroad objectBroad = null;
    public ObjectData objectData;
    public OBJ_TYPE m_type = OBJ_TYPE.OBJ_TYPE_MONSTER;

    public ObjectManager()
    { }
    public static ObjectManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new ObjectManager();
        }
        return m_Manager;
    }
    public override void Init()
    {
        m_Name = "ObjectManager";
        m_SrcName = "ObjectBroad";
        objectData = new ObjectData();


    }

    public override void Show(bool isShow)
    {

        m_isOpen = isShow;



        if (!m_is_SendLoad && isShow)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }
        if (objectBroad != null)
        {
            objectBroad.gameObject.SetActiveRecursively(isShow);
        }

        // Closing the panel also deselects the target. Clear calls Show(false) only while the
        // board is active, and the board has already been deactivated above, so this does not
        // loop.
        if (!isShow)
        {
            Clear();
            if (GameMain.m_sGameMain.m_Me != null)
            {
                GameMain.m_sGameMain.m_Me.m_Target = null;
            }

        }
    }
    public void Show(ObjMonster obj, OBJ_TYPE type, bool isShow)
    {

        // An object whose own type is MONSTER, or whose NPC type is one of the listed values,
        // never gets the panel. An open panel is closed and nothing else happens.
        if (obj != null && (obj.GetObjType() == OBJ_TYPE.OBJ_TYPE_MONSTER || obj.GetNPCType() == 12 || obj.GetNPCType() == 14  || obj.GetNPCType() == 15 || obj.GetNPCType() == 2 || obj.GetNPCType() == 3))
        {
            if (m_isOpen)
            {
                Show(false);
            }
            return;
        }

        // The player's own object is ignored. The type argument, not the object, picks the copy
        // routine, and a hide request does nothing in this method.
        if (obj != null && obj.GetObjType() != OBJ_TYPE.OBJ_TYPE_ME)
        {
            m_type = type;
            if (isShow)
            {
                //更新数据
                if (type == OBJ_TYPE.OBJ_TYPE_MONSTER)
                {
                    UpdateNpcData(obj);
                }
                else{
                    UpdateMpcData(obj);
                }
				Show(isShow);

                // Other-object buff icons are closed before the buff list is requested for the new
                // target's GUID.
                BufferBroad.Get().CloseAllBuffUI(OBJ_TYPE.OBJ_TYPE_OTHER);
                //发送查看对方buff消息
                SendSeeOtherBuffListMsg m = new SendSeeOtherBuffListMsg();
                m.m_i64GUID = obj.GetGUID();
                m.Send();
            }
        }
    }

    public void UpdateMpcData(ObjMonster objMstr)
    {
        // Only objects of type OTHER are copied. Anything else leaves ObjectData and the board as
        // they were.
        if (objMstr != null && objMstr.GetObjType() == OBJ_TYPE.OBJ_TYPE_OTHER)
        {
            objectData.Clear();
            objectData.ObjGuid = ((ObjOther)objMstr).GetGUID(); 
            objectData.iBlood = ((ObjOther)(objMstr)).GetHp();
            objectData.iMaxBlood = ((ObjOther)(objMstr)).GetMaxHp();
            objectData.iMagic = ((ObjOther)(objMstr)).GetMp();
            objectData.iMaxMagic = ((ObjOther)(objMstr)).GetMaxMp();
            objectData.iAnger = ((ObjOther)(objMstr)).GetAnger();
            objectData.iMaxAnger = ((ObjOther)(objMstr)).GetMaxAnger();
            objectData.nLevel = ((ObjOther)(objMstr)).GetLevel();
            objectData.textName = ((ObjOther)(objMstr)).GetName();
            objectData.iObjectHeadID = ((ObjOther)(objMstr)).GetHead();
            objectData.ObjType = 0;
            if (objectBroad != null)
            {
                objectBroad.UpdateData("mpc");
            }
        }
    }

    public void UpdateNpcData(ObjMonster objMstr)
    {
        if (objMstr != null)
        {

            objectData.Clear();
            objectData.ObjGuid = objMstr.GetGUID();
            objectData.iBlood = objMstr.GetHp();
            objectData.iMaxBlood = objMstr.GetMaxHp();
            objectData.iMagic = objMstr.GetMp();
            objectData.iMaxMagic = objMstr.GetMaxMp();
            // Anger is not read on this path. Both anger fields are set to -1 and the head id to
            // 0.
            objectData.iAnger = -1;
            objectData.iMaxAnger = -1;
            objectData.nLevel = objMstr.GetLevel();
            objectData.textName = objMstr.GetName();

            objectData.iObjectHeadID = 0;
            objectData.ObjType = 1;// npc is 1
            if (objectBroad != null)
            {
                objectBroad.UpdateData("npc");
            }
        }
    }

    public long GetObjGuid()
    {
        return objectData.ObjGuid;
    }

    public void Clear()
    {
        objectData.Clear();
        if (objectBroad != null && objectBroad.gameObject.active)
        {
            Show(false);
        }
    }

}
