/*
 * Dialog that takes a typed name, applies for a challenge against it, and then closes.
 */
using UnityEngine;

public class DingXiangChallenge : MonoBehaviour
{
	private UILabel m_lblName;

	private void Awake()
	{
		this.m_lblName = base.transform.FindChild("Input/Label").GetComponent<UILabel>();
		// Sends the game font to every child that has a SetLabel method; children without one are
		// skipped.
		base.gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
	}

	private void Update()
	{
	}

	private void DoChallenge()
	{
		ChallengeBoard.ApplyChallenge(1, 0L, this.m_lblName.text);
		this.Show(false);
	}

	private void Close()
	{
		this.Show(false);
	}

	public void Show(bool isShow)
	{
		ChallengeSingleManager.Get().m_isOpen = isShow;
		base.gameObject.SetActiveRecursively(isShow);
		if (isShow)
		{
			ForbidOperate.Get().ForbidOtherOperate(base.gameObject, true);
			// The name field is emptied every time the dialog opens, and blocking of other input
			// is set only on opening.
			this.m_lblName.text = string.Empty;
		}
	}
}
