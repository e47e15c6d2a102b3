using System;
using UnityEngine;

// Token: 0x020007D3 RID: 2003
public class FirstOpen : MonoBehaviour
{
	// Token: 0x06003702 RID: 14082 RVA: 0x001CD260 File Offset: 0x001CB460
	private void Start()
	{
	}

	// Token: 0x06003703 RID: 14083 RVA: 0x001CD262 File Offset: 0x001CB462
	private void Update()
	{
	}

	// Token: 0x06003704 RID: 14084 RVA: 0x001CD264 File Offset: 0x001CB464
	public void Play(ModuleCell targetCell)
	{
		// Input is blocked for the whole grow, shrink and fly sequence and released only in
		// ReachTargetPosition.
		ForbidOperate.Get().ForbidOtherOperate(true, false);
		this.m_TargetCell = targetCell;
		// Each tween names the next step to call when it finishes, so the steps run strictly in
		// order: double size, halve back, then fly.
		TweenScale tweenScale = TweenScale.Begin(base.gameObject, 0.5f, base.transform.localScale * 2f);
		tweenScale.callWhenFinished = "FinishMagnify";
		tweenScale.eventReceiver = base.gameObject;
	}

	// Token: 0x06003705 RID: 14085 RVA: 0x001CD2BB File Offset: 0x001CB4BB
	private void FinishMagnify()
	{
		TweenScale tweenScale = TweenScale.Begin(base.gameObject, 0.5f, base.transform.localScale * 0.5f);
		tweenScale.callWhenFinished = "FinishLessen";
		tweenScale.eventReceiver = base.gameObject;
	}

	// Token: 0x06003706 RID: 14086 RVA: 0x001CD2F0 File Offset: 0x001CB4F0
	private void FinishLessen()
	{
		Vector3 vector = new Vector3(0f, 0f, 0f);
		// The icon flies straight to its cell when the main board is not hiding or the guide is at
		// one of these steps; otherwise it is reparented under the switch and flies to that
		// origin.
		if (!MainBroad.s_bBeginHide || GameMain.m_sGameMain.m_Me.m_Data.m_iNewComerIndex == 0x12 || (GameMain.m_sGameMain.m_Me.m_Data.m_iNewComerIndex == 13 && !NewComerGuideManager.Get().m_IsFlyRecritPartner) || GameMain.m_sGameMain.m_Me.m_Data.m_iNewComerIndex == 0x15)
		{
			// The z offset of -5 keeps the flying icon in front of the target cell.
			vector = this.m_TargetCell.transform.localPosition + new Vector3(0f, 0f, -5f);
		}
		else
		{
			if (MainBroad.s_tfKaiGuan != null)
			{
				base.gameObject.transform.parent = MainBroad.s_tfKaiGuan;
			}
			vector = new Vector3(0f, 0f, -15f);
		}
		TweenPosition tweenPosition = TweenPosition.Begin(base.gameObject, 0.5f, vector);
		tweenPosition.callWhenFinished = "ReachTargetPosition";
		tweenPosition.eventReceiver = base.gameObject;
	}

	// Token: 0x06003707 RID: 14087 RVA: 0x001CD40C File Offset: 0x001CB60C
	private void ReachTargetPosition()
	{
		if (this.m_TargetCell != null)
		{
			if (this.m_TargetCell.m_IsTop)
			{
				// A top cell is activated and rescaled before opening, since it may have been
				// hidden or scaled down.
				this.m_TargetCell.gameObject.SetActiveRecursively(true);
				this.m_TargetCell.transform.localScale = Vector3.one;
				this.m_TargetCell.Open();
			}
			else
			{
				this.m_TargetCell.Open();
			}
		}
		MainManager.Get().UpdateFunctionAreaSort();
		// The icon destroys itself and is removed from its manager before input is unblocked.
		UnityEngine.Object.Destroy(base.gameObject);
		FirstOpenManager.Get().Delete(this.m_TargetCell);
		ForbidOperate.Get().ForbidOtherOperate(false, false);
	}

	private ModuleCell m_TargetCell;
}
