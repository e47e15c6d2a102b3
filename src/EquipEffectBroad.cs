/*
 * Sets up the equipment-effect panel on load. It registers itself and the EquipEffectManager with
 * GameUI, applies the shared font and background, and hands the manager its select panel. It then
 * fills the tip labels and records their heights before asking the manager to show the panel.
 */
using UnityEngine;

public class EquipEffectBroad : MonoBehaviour
{
	void Awake()
	{
		EquipEffectManager.Get().m_Broad = this;
		GameUI.Get().m_GameList.Add(EquipEffectManager.Get());
        SetFont();

		GameUI.Get().SetPublicBg(transform.FindChild("BgPanel/PublicBgPanel"));

		EquipEffectManager.Get().m_SelectPanel = transform.FindChild("Select");
		Transform TipLabel = transform.FindChild("TipLabel");
		int ChildCount = TipLabel.GetChildCount();
		// The manager's array gets one slot per child of TipLabel, filled before Show(true) runs.
		// Children must be named "0" to "n-1"; child "2", for example, gets dictionary text 10535.
		EquipEffectManager.Get().m_TipLabelY = new float[ChildCount];
		for (int i = 0; i < ChildCount; i++)
		{
			TipLabel.FindChild(i.ToString()).GetComponent<UILabel>().text = GameUI.Get().GetDicText(10533 + i);
			EquipEffectManager.Get().m_TipLabelY[i] = TipLabel.FindChild(i.ToString()).localPosition.y;
		}
		
		EquipEffectManager.Get().Show(true);
    }

    private void SetFont()
    {
		gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
		gameObject.BroadcastMessage("SetLabelSize", 28, SendMessageOptions.DontRequireReceiver);
    }

	private void Exit()
	{
		EquipEffectManager.Get().Show(false);
	}
}
