/*
 * Holds the current and chosen helper partner and node ids, plus a list of nodes, each with an
 * owner name and a count for each helper type id. ClearHelpfulSpcInfo empties the list and resets
 * the current partner to -1, the guid to 0 and the map type to invalid. ClearChooseInfo zeroes
 * only the chosen node and partner.
 */
using UnityEngine;
using System.Collections.Generic;

public class HelpfulPartnerData
{
    public int m_curPartnerId = -1;
    public long m_curPartnerGuid;
    public long m_curSpcGuid;
    public BP_MAP_TYPE m_curChooseType;

    public long m_chooseSpcGuid; //选择的结点
    public int m_choosePartnerId; //选择的援助伙伴

    public int m_defaultSpcCount = 7;
    public List<HelpfulSpc> m_helpfulspclist = new List<HelpfulSpc>();

    public void ClearHelpfulSpcInfo()
    {
        m_helpfulspclist.Clear();
        m_curPartnerId = -1;
        m_curPartnerGuid = 0;
        m_curChooseType = BP_MAP_TYPE.MAP_TYPE_INVALID;
    }

    public void ClearChooseInfo()
    {
        m_chooseSpcGuid = 0;
        m_choosePartnerId = 0;
    }
}

public class HelpfulSpc
{
    public long iSpcGuid;
    public string strMasterName = "";
    public Dictionary<int, int> SpcHelpfulPartnerDic = new Dictionary<int, int>();   //key：援助伙伴Typeid  value：数量

    public HelpfulSpc()
    {
    }
}
