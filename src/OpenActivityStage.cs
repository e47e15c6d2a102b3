/*
 * Holds inspector references for one stage row: its claim button sprite, a label and the prize
 * item boards.
 */
using UnityEngine;
using System.Collections.Generic;

public class OpenActivityStage : MonoBehaviour {
	public UISprite m_getPrizeBtn;
	public UILabel m_mingciLabel;
	public List<BagItemBroad> m_prizeList = new List<BagItemBroad>();
}
