using UnityEngine;

/// <summary>
/// The task mark over an NPC's head, one for each kind of task state (TaskEffectType). It stays
/// until the NPC's task state changes (ObjMonster.TaskEffect destroys it) or the NPC dies.
/// </summary>
public class ObjEffect_Task : ObjEffect
{
	private TaskEffectType m_TaskType;

	public ObjEffect_Task(MyObj obj, TaskEffectType type)
	{
		m_FireObj = obj;
		m_TaskType = type;
	}

	public void start()
	{
		start(true);
	}

	public override void DoPaoBu()
	{
		CreateEffect();
	}

	public override void OnPaoBu()
	{
		if (null == m_FireObj || m_FireObj.IsDead())
		{
			Destroy();
		}
	}

	void CreateEffect()
	{
		if (!m_StartWithEffect)
		{
			return;
		}

		m_Effect = new EEffect("e_task_" + m_TaskType.ToString().ToLower() + "_tx", m_FireObj);
		m_Effect.m_PosType = EFFECT_POS_TYPE.NAME_BOARD;
		m_Effect.m_Direction = EFFECT_DIRECTION_TYPE.NONE;
		m_Effect.m_Attach = EFFECT_ATTACH_TYPE.PARENT;
		m_Effect.Init();
	}

	public override bool start(bool withEffect)
	{
		base.start(withEffect);

		if (null == m_FireObj || m_FireObj.IsDead())
		{
			return false;
		}

		new ObjActionCommond_PaoBu(this);

		return true;
	}
}
