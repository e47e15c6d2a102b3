/*
 * Sends clicks to CultivateManager refresh, call, start, prize or leave actions, chosen by this
 * object's name; an unmatched name does nothing, and m_CultiBroad is not read here.
 */
using UnityEngine;

public class CultiButtonScript : DragWinProc {

	public CultivateBroad m_CultiBroad;
	void OnClick()
	{
		if( name == "Refresh Button" )
			CultivateManager.Get().RefreshTarget();
		else if( name == "Call Button" )
			CultivateManager.Get().CallNvWa();
		else if( name == "Start Button" )
			CultivateManager.Get().BeginCultivate();
		else if( name == "Box Button" )
			CultivateManager.Get().GetPrize( true );
		else if( name == "Close Button" )
			CultivateManager.Get().LeaveCultivate();
	}
}
