/*
 * Singleton controller for the item intensify board. Get only constructs the instance. Init sets
 * the names and registers a PriorityUI in the equip category. Show updates the priority, requests
 * the prefab once and, if the board exists, calls its exit. The parameterless Show toggles the
 * board from its current active state.
 */
using UnityEngine;

namespace StepData
{
    public class ItemIntensifyManager : UIBase
    {
        static private ItemIntensifyManager m_Manager           = null;
        public ItemIntensifyBroad           mbd                 = null;
        GameObject                          intenObj            = null;
        public bool                         m_bIsFollowDealOpen = false;

        public ItemIntensifyManager():base(){}

        static public new ItemIntensifyManager Get()
        {
            if (m_Manager == null)
            {
                m_Manager = new ItemIntensifyManager();
            }
            return m_Manager;
        }

        public override void Init()
        {
            m_Name              = "ItemIntensifyManager"    ;
            m_SrcName           = "ItemIntensifyBroad"      ;
            PriorityUI ui       = new PriorityUI(this, PriorityType.PRIOR_EQUIP, WeightType.WEIGHT_ONE);
        }

        public override void Show(bool isShow)
        {
            PrioritySet(isShow);
            if (!m_is_SendLoad)
            {

                m_is_SendLoad = true;

                EUI.Get().Load(m_SrcName);
            }

            if (mbd)
            {
                // exit runs on every show and on any hide of an active board; what it does is up
                // to the board class.
                if (isShow || mbd.gameObject.active)
                {
                    mbd.exit();
                }
            }
        }

        public override void Show()
        {
            // With no board yet, Show(true) triggers the load. Otherwise the follow-deal flag is
            // cleared and the board's visibility is flipped.
            if (!mbd)
            {
                Show(true);
            }
            else
            {
                m_bIsFollowDealOpen = false;
                bool act = mbd.gameObject.active;
                Show(!act);
            }
        }

    }
}
