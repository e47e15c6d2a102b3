/*
 * Shows the first four reward slots from m_ItemList[6] and sets the claim button from an optional
 * fifth entry. Refresh runs in Awake. Lingqu and Shenqing send SeReNM_LOGIN_REWARD with errcode 1
 * and 0. Chongzhi opens the recharge panel.
 */
using UnityEngine;
using System.Collections;

public class QiandaoBroad : MonoBehaviour {
	public BagItemBroad[] m_curBIBS;
    public BagItemBroad[] m_nextBIBS;
    public UILabel m_curLabel;
    public UILabel m_nextLabel;
    public Transform m_lingqu;

	
	void Awake () {
        
        Refresh();
	}
    void Lingqu()
    {
        SeReNM_LOGIN_REWARD msg = new SeReNM_LOGIN_REWARD();
        msg.errcode = 1;
        msg.Send();
    }


    public void Shenqing()
    {
        SeReNM_LOGIN_REWARD msg = new SeReNM_LOGIN_REWARD();
        msg.errcode = 0;
        msg.Send();
    }

    void Chongzhi()
    {
        RechargeManager.Get().Show(true);
    }

    /// <summary>
    /// Disables the button's collider and greys its background and icon. Canlingqu restores both to
    /// white.
    /// </summary>
    public void FinishLingqu()
    {
        m_lingqu.collider.enabled = false;
        m_lingqu.FindChild("Background").GetComponent<UISprite>().color = new Color(130f / 255f, 130f / 255f, 130f / 255f);
        m_lingqu.FindChild("Sprite (lingqu)").GetComponent<UISprite>().color = new Color(100f / 255f, 100f / 255f, 100f / 255f);
    }
    public void Canlingqu()
    {
        m_lingqu.collider.enabled = true;
        m_lingqu.FindChild("Background").GetComponent<UISprite>().color = Color.white;
        m_lingqu.FindChild("Sprite (lingqu)").GetComponent<UISprite>().color = Color.white;
    }
   /// <summary>
   /// Needs at least four Item entries. An item number of 0 empties its slot. The fifth entry, when
   /// present, must be a boxed int: 0 makes the button claimable, 1 marks it claimed and any other
   /// value leaves the button unchanged.
   /// </summary>
   public void Refresh()
   {
       ArrayList alist= GameMain.m_sGameMain.m_Me.m_ItemList[6];
       for (int i = 0; i < 4; ++i)
       {
           Item tmpitem= alist[i] as Item;
           if (tmpitem.attribute_normal.itemNumber == 0)
           {
               m_curBIBS[i].clear();
           }
           else
           m_curBIBS[i].Refresh(tmpitem);
       }
       if (alist.Count > 4)
       {
           if ((int)alist[4] == 0)
           {
               Canlingqu();
           }
           else if ((int)alist[4] == 1)
           {
               FinishLingqu();
           }
       }
       
   }
}
