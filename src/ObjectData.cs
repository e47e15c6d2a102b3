/// <summary>
/// The selected target as the target panel shows it. ObjType is 0 (eObjType.Role) for another
/// player and 1 for an NPC; an NPC has no anger and keeps -1 in both anger fields.
/// </summary>
public class ObjectData
{
    public long ObjGuid;
    public int ObjType;
    public string textName = string.Empty;
    public short nLevel;
    public int iBlood;
    public int iMaxBlood;
    public int iMagic;
    public int iMaxMagic;
    public int iAnger;
    public int iMaxAnger;
    public int iObjectHeadID;

    public void Clear()
    {
        ObjGuid = 0;
        ObjType = 0;
        textName = string.Empty;
        nLevel = 0;
        iBlood = 0;
        iMaxBlood = 0;
        iMagic = 0;
        iMaxMagic = 0;
        iAnger = 0;
        iMaxAnger = 0;
        iObjectHeadID = 0;
    }
}
