/*
 * On click, opens the effect intro panel for this entry's m_supplyindex, cast to byte; entries of
 * monster sprite type ignore clicks.
 */
using UnityEngine;

public class DanGuardScript : MonoBehaviour
{
    public UISprite m_headSprite;
    public SpriteType spritetype;
    public enumSupplyIndex m_supplyindex;
    public UISprite m_duigouSprite;
    public UILabel m_countLabel;
    public UILabel m_nameLabel;

    public GameObject m_bossObj;

	void OnClick()
	{
        if (spritetype == SpriteType.SPRITETYPE_MONSTER)
        {
            return;
        }

        DanGuardPrepareManager.Get().m_prepareBoard.OpenEffectIntroUI((byte)m_supplyindex);
	}
}
