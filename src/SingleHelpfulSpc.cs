/*
 * Fills one helper group's row: the master name, a friend marker, then the partner slots in
 * dictionary order, clearing any slots past the dictionary's count.
 */
using System.Collections.Generic;
using UnityEngine;

public class SingleHelpfulSpc : MonoBehaviour {
    public UILabel m_spcNameLabel;     //仙盟名称

    public UISprite m_YouSprite;       //是否是好友

    public List<SingleHelpfulPartner> m_partnerList = new List<SingleHelpfulPartner>();//该仙盟玩家阵型中的武将

    //更新仙盟玩家武将
    public void ShowSpcPartners(HelpfulSpc helpfulSpcInfo)
    {
        m_spcNameLabel.text = helpfulSpcInfo.strMasterName;

        // Hidden first, then shown only if the group GUID matches a friend's guid.
        m_YouSprite.gameObject.active = false;

        for (int j = 0; j < GameMain.m_sGameMain.m_Me.m_Data.m_friendList.Count; j++)
        {
            if (GameMain.m_sGameMain.m_Me.m_Data.m_friendList[j].guid == helpfulSpcInfo.iSpcGuid)
            {
                m_YouSprite.gameObject.active = true;
                break;
            }
        }

        // Inside the count, the foreach fills one slot per entry and advances i; i -= 1 undoes the
        // last step so the outer i++ lands on the first unfilled slot. For example, with 3 slots
        // and 2 entries, slots 0 and 1 are filled and slot 2 is cleared.
        for (int i = 0; i < m_partnerList.Count; i++)
        {
            if (helpfulSpcInfo.SpcHelpfulPartnerDic.Count - 1 >= i)
            {
                foreach (int key in helpfulSpcInfo.SpcHelpfulPartnerDic.Keys)
                {
                    m_partnerList[i].ShowListHelpfulPartner(helpfulSpcInfo.iSpcGuid, key, helpfulSpcInfo.SpcHelpfulPartnerDic[key]);
                    i++;
                }

                i -= 1;
            }
            else
            {
                m_partnerList[i].Clear();
            }
            
        }
    }
}
