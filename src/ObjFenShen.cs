/// <summary>
/// 打坐分身
/// The player's meditating clone: left sitting where the player started meditation, with the
/// player's look and a copy of the player's data (kept up to date by the level, name and VIP
/// messages). Its board shows name and VIP level.
/// </summary>
public class ObjFenShen : ObjOther
{
    public ObjEffect_DaZuo m_DazuoEffect;

    ObjMe m_Owner;

    public ObjFenShen(ObjMe owner)
    {
        m_Type = OBJ_TYPE.OBJ_TYPE_FENSHEN;
        m_Owner = owner;
        m_KeepVisible = true;

        m_PlayerData = owner.m_PlayerData.Clone();
        m_ItemList.Add(owner.m_ItemList[0]);    // 装备
        m_iWingId = owner.m_iWingId;
        m_iWingLv = owner.m_iWingLv;

        SetBorn(owner.GetPosition());
        SetDirection(owner.GetDirection());
        UpdateEuip();

        m_GPos = GetPosition();
        m_CurSpeedMag = m_SpeedMag;
        m_IsDead = false;

        // 坐下, 然后一直打坐
        new ObjActionCommond_DaZuo1(this);
        new AICommond_Idle(this);
        new ObjEffect_DaZuo(this);

        owner.m_FenShen = this;
    }

    public override void Destroy()
    {
        if (m_DazuoEffect != null)
        {
            m_DazuoEffect.Destroy();
            m_DazuoEffect = null;
        }

        if (m_Owner != null && m_Owner.m_FenShen == this)
        {
            m_Owner.m_FenShen = null;
        }

        base.Destroy();
    }
}
