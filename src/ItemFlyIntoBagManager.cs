/*
 * Animates an item icon flying to a UI target and destroys it when the tween ends. The manager is
 * a lazily created singleton. Each Fly adds the item to the static m_alWaitforFly list and builds
 * an object with a UIPanel, an ItemFlyIntoBagBroad and a sliced sprite of the item's icon. The
 * tween's finish callback reaches returnPosition on that same object, which removes the item from
 * the list and destroys the object.
 */
using UnityEngine;
using System.Collections;
public class ItemFlyIntoBagBroad : MonoBehaviour{
	public Item item;
	
	/// <summary>
	/// Called by name through TweenPosition.callWhenFinished, with the eventReceiver set to this
	/// object. ArrayList.Remove drops only the first equal entry, so each flight removes exactly
	/// one occurrence.
	/// </summary>
	void returnPosition() 
	{
		ItemFlyIntoBagManager.m_alWaitforFly.Remove(item);
		Object.DestroyObject(gameObject);
	}

}
public class ItemFlyIntoBagManager{

	static ItemFlyIntoBagManager m_sMine = null;
	public static ItemFlyIntoBagManager m_sItemFly
	{	
		get{
			if(m_sMine==null){
				m_sMine=new ItemFlyIntoBagManager();
			}
			return m_sMine;
		}
	}
	public bool m_bActive;
	
	/// <summary>
	/// Static list of items currently in flight, shared by the manager and every flying object.
	/// </summary>
	public static ArrayList m_alWaitforFly = new ArrayList();
	
    /// <summary>
    /// Holds only the most recently created flying object. Each Fly call overwrites it.
    /// </summary>
    GameObject go;
    bool m_bQifei;

    /// <summary>
    /// The targets are copied from MainBroad's static transforms on first use and copied again only
    /// while they are still null.
    /// </summary>
    Transform m_BagTarget;
    Transform m_PartnerTarget;
    Transform m_KaiGuanTarget;

    int m_iPicScale = 90;
    public void Fly(Item item)
    {
        m_alWaitforFly.Add(item);
        go = new GameObject();
        UIPanel p = go.AddComponent<UIPanel>();
        // The icon starts under the UI camera's "Anchor" child, so its local start position (0, 0,
        // -15) is relative to that anchor.
        go.transform.parent = UICamera.mainCamera.transform.FindChild("Anchor");
        ItemFlyIntoBagBroad mb = go.AddComponent<ItemFlyIntoBagBroad>();
        mb.item = item;

        go.transform.localPosition = new Vector3(0, 0, -15);
        go.transform.localScale = Vector3.one;
        UISlicedSprite s = NGUITools.AddWidget<UISlicedSprite>(go);
        if (item != null)
        {
            s.atlas = GameUI.Get().GetAtlasByName(item.attribute_normal.atlas);
            s.spriteName = item.attribute_normal.spriteName;
        
        s.transform.localScale = new Vector3(m_iPicScale, m_iPicScale, 1);
        
        Transform aimT;
        // While MainBroad.s_bBeginHide is false, item numbers 710001–719999 go to the partner
        // target and all others go to the bag. When it is true, every item goes to the KaiGuan
        // target.
        if(!MainBroad.s_bBeginHide)
        {
            if (item.attribute_normal.itemNumber <= 719999 &&
                item.attribute_normal.itemNumber >= 710001)
            {
                if(m_PartnerTarget== null)
                {
                    m_PartnerTarget = MainBroad.s_tfPartner;
                }
                aimT = m_PartnerTarget;
             }
            else
            {
                if(m_BagTarget == null)
                {
                    m_BagTarget = MainBroad.s_tfBag;
                }
                aimT = m_BagTarget;
            }
        }else{
            if (m_KaiGuanTarget == null)
            {
                m_KaiGuanTarget = MainBroad.s_tfKaiGuan;
            }
            aimT = m_KaiGuanTarget;
        }
        
        if (aimT != null)
        {
            //formerposition
           
          Vector3 formerPos = aimT.localPosition;
            s.transform.localPosition = new Vector3(0, 0, 0);
            // Assigning Transform.parent keeps the world position. The one-second tween to local
            // (0, 0, -15) under aimT then moves the icon onto the target while TweenScale shrinks
            // it to zero.
            go.transform.parent = aimT;
            TweenPosition tp =TweenPosition.Begin(go, 1,new Vector3(0,0,-15));
            tp.callWhenFinished = "returnPosition";
            tp.eventReceiver = go;
            TweenScale.Begin(go, 1f, new Vector3(0, 0, 0));
        }}
        
    }

    /// <summary>
    /// Starts under fromTransf at fromV3 and moves to targetV3 in the same local space over
    /// flyduring seconds. At the same time the sprite grows from 64 to m_iPicScale (90).
    /// </summary>
    public void Fly(Item item, Transform fromTransf, Vector3 fromV3, Vector3 targetV3, float flyduring)
    {
        m_alWaitforFly.Add(item);

        go = new GameObject();
        UIPanel p = go.AddComponent<UIPanel>();
        go.transform.parent = fromTransf;

        ItemFlyIntoBagBroad mb = go.AddComponent<ItemFlyIntoBagBroad>();
        mb.item = item;

        go.transform.localPosition = fromV3;
        go.transform.localScale = Vector3.one;
        UISlicedSprite s = NGUITools.AddWidget<UISlicedSprite>(go);
        if (item != null)
        {
            s.atlas = GameUI.Get().GetAtlasByName(item.attribute_normal.atlas);
            s.spriteName = item.attribute_normal.spriteName;
        
        s.transform.localScale = new Vector3(64, 64, 1);


        TweenPosition tp = TweenPosition.Begin(go, flyduring, targetV3);
        tp.callWhenFinished = "returnPosition";
        tp.eventReceiver = go;

        TweenScale.Begin(s.gameObject, flyduring, new Vector3(m_iPicScale, m_iPicScale, 1));
        }
    }
}
