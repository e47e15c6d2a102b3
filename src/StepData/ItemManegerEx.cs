/*
 * MonoBehaviour that carries the item currently dragged with the mouse; its static instance is set
 * in Start. push records the bag type index, list index, atlas and sprite, fills the count label
 * and enables the panel. While the left button is held, Update moves the icon to the cursor. On
 * release, the type index and the collider under the cursor decide whether to send a bag-change
 * message, put the item back or clear. pop reads and then clears the slot, pop1 only reads it, and
 * clear empties everything and sets the static isnull.
 */
using UnityEngine;

namespace StepData
{
    public class ItemManegerEx : MonoBehaviour
    {
        public Vector3 vt3;
        /// <summary>
        /// Assigned in Start, so Get returns null until that component's Start has run.
        /// </summary>
        static private ItemManegerEx   mItemManager  =null     ;

        /// <summary>
        /// Static flag shared by all instances: false after push, true after clear.
        /// </summary>
        static public bool isnull = true;
        static public ItemManegerEx Get()
        {
            return mItemManager;
        }

        public byte									m_iTypeIndex    = 0       ;  //包装类型索引
        int											m_iListIndex    = 0       ;  //物品在包装中的索引
        public UISlicedSprite						m_iconSprite    = null    ;
        public UILabel                              m_countLabel    = null    ;
        public UIAtlas                              m_iconAtlas     = null    ;
        public string                               m_iconSpriteName= null    ;
        private Vector3                             v_pos           = Vector3.zero;

        private UIPanel                             m_Panel         = null    ;
        /// <summary>
        /// Icon scale used while dragging.
        /// </summary>
        private Vector3                             v_scale         = new Vector3(48, 48, 1);

        /// <summary>
        /// Needs Start to have run, since m_Panel and m_countLabel are created there. The count is
        /// filled only for types below WHERE_NONE; other types keep the label's earlier text. A
        /// count of "0" or "1" is blanked, so a single item shows no number. Always returns true.
        /// </summary>
        public bool push(byte type, int index, UIAtlas atlas, string spritename)
        {         
            m_Panel.enabled = true;
            if (type < (byte)BROAD_TYPE.WHERE_NONE)
            {
                Item item = GameMain.m_sGameMain.m_Me.m_ItemList[type][index] as Item;
                m_countLabel.text = item.attribute_normal.count.ToString();
            }
            m_iTypeIndex    = type;
            m_iListIndex    = index;
            m_iconAtlas     = atlas;
            m_iconSpriteName= spritename;

            init();
            if (m_countLabel.text == "0" || m_countLabel.text == "1")
            {
                m_countLabel.text = string.Empty;
            }
            isnull = false;
            return true;
        }

        void init()
        {
            m_iconSprite.atlas = m_iconAtlas;
            m_iconSprite.spriteName = m_iconSpriteName;

            // The icon starts at this small scale; Update switches to v_scale while the button is
            // held.
            m_iconSprite.transform.localScale = new Vector3(0.1486315f, 0.1486315f, 0);
        }

        void Start()
        {
            mItemManager = this;

            // AddWidget creates the sprite as a child, and the label is created under the sprite
            // so it moves with the icon.
            m_iconSprite  = NGUITools.AddWidget<UISlicedSprite>(gameObject);

            m_countLabel  = NGUITools.AddWidget<UILabel>(m_iconSprite.gameObject);
            m_countLabel.pivot = UIWidget.Pivot.TopLeft;
            m_countLabel.transform.localScale = new Vector3(1, 1, 0);
            m_Panel = gameObject.AddComponent<UIPanel>();
            // The panel stays disabled until push, so nothing is drawn while no item is held.
            m_Panel.enabled = false;
        }
        /// <summary>
        /// Returns the held indices and then clears the slot.
        /// </summary>
        public void pop(out byte type, out int index)
        {
            type  = m_iTypeIndex;
            index = m_iListIndex;

            clear();
        }
        public void pop(out byte type,out int index,out UIAtlas atlas,out string name)
        {
            type  = m_iTypeIndex;
            index = m_iListIndex;
            atlas = m_iconAtlas;
            name  = m_iconSpriteName;
            clear();
        }
        /// <summary>
        /// Reads the held indices without clearing them.
        /// </summary>
        public void pop1(out byte type, out int index)
        {
            type  = m_iTypeIndex;
            index = m_iListIndex;
        }
        void Update()
        {
            // Acts only while an atlas is set, that is, between push and clear.
            if (m_iconSprite != null && m_iconSprite.atlas != null)
            {
                if (Input.GetMouseButton(((int)MOUSE_BUTTON.LEFT_BUTTON)))
                {
                    Vector3 worldPos = Vector3.zero;
                    // The icon follows the cursor in world space, then its local z is forced to
                    // -400 and its scale set to v_scale.
                    UICamera.ScreenToWorld(Input.mousePosition, out worldPos);
                    m_iconSprite.transform.position = worldPos;
                    if (m_countLabel != null)
                    {
                        // Keeps the count label just in front of the icon.
                        m_countLabel.cachedTransform.localPosition = new Vector3(0, 0, -1.01f);
                    }
                    v_pos = m_iconSprite.transform.localPosition;
                    v_pos.z = -400f;
                    m_iconSprite.transform.localPosition = v_pos;
                    m_iconSprite.transform.localScale = v_scale;
                }
                else if (Input.GetMouseButtonUp(((int)MOUSE_BUTTON.LEFT_BUTTON)))
                {
                    // Type indices below 20 take the bag drop path.
                    if (m_iTypeIndex < 20)                    
                    {
                        // A release over nothing puts the item back through PutBackToBag.
                        if(UICamera.lastHit.collider == null)//如果没找到任何对象
                        {
                            PutBackToBag();
                            return;
                        }

                        // If the collider is not a bag item, bag board or shortcut, the drag ends
                        // with clear.
                        if (UICamera.lastHit.collider.GetComponent<BagItemBroad>() == null &&
                            UICamera.lastHit.collider.GetComponent<BagBroad>() == null &&///BagBoard上面指示装备或者消耗品的移动
                                UICamera.lastHit.collider.gameObject.GetComponent<ShortcutInfo>() ==null)
                        {
                            if(UICamera.lastHit.collider != null
                                && UICamera.lastHit.collider.GetComponent<BagBroad>() != null
                                && UICamera.lastHit.collider.GetComponent<BagItemBroad>().m_broadType ==eBroadType.WHERE_INTENSIFY)
                            {                                
                                clear();
                                return;
                            }
                            else
                            {
                                clear();
                            }
                        }
                        else
                        {
                            // A drop on a shortcut returns and leaves the drag state untouched.
                            if(UICamera.lastHit.collider.gameObject.GetComponent<ShortcutInfo>() != null)
                            {//如果是快捷方式，什么也不做
                                return;
                            }
                            // A drop on the bag sends a change message for eBroadType(type + 1);
                            // for example, type 3 sends 4. The drag state is not cleared here.
                            GameMain.m_sGameMain.m_Me.SendBroadChangeMSG((eBroadType)(m_iTypeIndex + 1));                                                       
                        }
                    }
                    else if (m_iTypeIndex == (int)eBroadType.WHERE_PARTNERIMAGEEX)
                    {
                        // A partner image drag is cleared unless it lands on a shortcut.
                        if(UICamera.lastHit.collider == null)
                        {
                            clear();
                        }
                        else if(UICamera.lastHit.collider.gameObject.GetComponent<ShortcutInfo>() == null)
                        {
                            clear();
                        }
                    }
                    else if (m_iTypeIndex == (int)eBroadType.WHERE_PARTNERAPTITUDEEX)
                    {
                        if(UICamera.lastHit.collider == null)
                        {
                            // Every outcome of a partner aptitude drag resets the last dragged
                            // shortcut's ID to 0 and clears.
                            ShortcutManager.Get().m_shortcutBroad.m_lastDragShortcutData.m_shortcutID = 0;
                            clear();
                        }
                        else if(UICamera.lastHit.collider.gameObject.GetComponent<ShortcutInfo>() == null)
                        {
                            ShortcutManager.Get().m_shortcutBroad.m_lastDragShortcutData.m_shortcutID = 0;
                            clear();
                        }
                        else
                        {
                            ShortcutManager.Get().m_shortcutBroad.m_lastDragShortcutData.m_shortcutID = 0;
                            clear();
                        }
                    }
                    else if (m_iTypeIndex == (int)eBroadType.WHERE_COMPOSEFABAO)
                    {
                        // A fabao compose drag is cleared when nothing was hit or the hit has no
                        // FaBaoItemButton.
                        if (UICamera.lastHit.collider == null)
                        {
                            clear();
                        }
                        else if (UICamera.lastHit.collider.gameObject.GetComponent<FaBaoItemButton>() == null)
                        {
                            clear();
                        }
                        else if (UICamera.lastHit.collider.gameObject.GetComponent<FaBaoItemButton>().m_itemtype != FABAO_ITEMTYPE.COMPOSE_FABAO_RAWA
                            || UICamera.lastHit.collider.gameObject.GetComponent<FaBaoItemButton>().m_itemtype != FABAO_ITEMTYPE.COMPOSE_FABAO_RAWB)
                        {
                            clear();
                        }
                    }
                    
                }
            }
        }

        public void PutBackToBag()
        {            
            // Reads the held item from the player's item list at the stored type and index. Only
            // the equip type sends the change message; every type then clears.
            Item item_origin = GameMain.m_sGameMain.m_Me.m_ItemList[(int)m_iTypeIndex][m_iListIndex] as Item;           
            if (m_iTypeIndex == (int)BROAD_TYPE.WHERE_ITEM_EQUIP)
            {
                int id = item_origin.index;

                GameMain.m_sGameMain.m_Me.SendBroadChangeMSG((eBroadType)(m_iTypeIndex + 1));
            }
            clear();
        }

        public void clear()
        {
            // Indices return to 0 and the sprite is emptied. m_Panel must exist, so Start has to
            // have run.
            m_iTypeIndex = 0;
            m_iListIndex = 0;
            m_iconAtlas = null;
            m_iconSpriteName = string.Empty;
            if (m_iconSprite != null)
            {
                m_iconSprite.spriteName = null;
                m_iconSprite.atlas = null;
            }
            if (m_countLabel != null)
            {
                m_countLabel.text = string.Empty;
            }
            isnull = true;
            m_Panel.enabled = false;
        }
    }
}
