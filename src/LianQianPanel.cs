/*
 * Fills the five reward tiers of a consecutive sign-in panel for a given month from the
 * "sign_ordinary" table. Awake caches the five DangWeiItem children and loads the table.
 * SetLianXuQianDaoDate then reads one table row per tier, builds its item list and claim state,
 * and hands them to the matching DangWeiItem.
 */
using System.Collections.Generic;
using UnityEngine;

public class LianQianPanel : MonoBehaviour {
    private Table m_LianXuQianDaoTable;
    private List<DangWeiItem> m_DangWeiList = new List<DangWeiItem>();

    void Awake()
    {
        for (int i = 0; i < 5; i++)
        {
            DangWeiItem go = transform.FindChild("Award/DangWeiRank/DangWei" + i).GetComponent<DangWeiItem>();
            m_DangWeiList.Add(go);
        }
        m_LianXuQianDaoTable = TableManager.Get().GetTableFrom("sign_ordinary");
    }    

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

    public void Show(bool isShow)
    {
        gameObject.SetActive(isShow);
    }

    public void SetLianXuQianDaoDate(int month)
    {
        // Tier i reads row month*100+i, so month 3, tier 2 reads row "302". The value of i is also
        // passed on as the tier type.
        for (int i = 1; i <= 5; i++)
        {
            List<Item> list = new List<Item>();
            string awardYuanbao = m_LianXuQianDaoTable.GetIniData(((month * 100) + i).ToString(), "YuanBao");
            Item yuanbaoitem = CreateItem(awardYuanbao);
            if (yuanbaoitem != null)
            {
                list.Add(yuanbaoitem);
            }

			string awardMoney = m_LianXuQianDaoTable.GetIniData(((month * 100) + i).ToString(), "Money");
			Item moneyitem = CreateItem(awardMoney);
			if (moneyitem != null)
			{
				list.Add(moneyitem);
			}

			string awardEquip = m_LianXuQianDaoTable.GetIniData(((month * 100) + i).ToString(), "Equip");
			Item equipitem = CreateItem(awardEquip);
			if (equipitem != null)
			{
				list.Add(equipitem);
			}
            
			string awardGeneral = m_LianXuQianDaoTable.GetIniData(((month * 100) + i).ToString(), "General");
			Item generalitem = CreateItem(awardGeneral);
			if (generalitem != null)
			{
				list.Add(generalitem);
			}

			string awardSoul = m_LianXuQianDaoTable.GetIniData((month * 100 + i).ToString(), "Soul");
			Item soulitem = CreateItem(awardSoul);
			if (soulitem != null)
			{
				// Soul rewards are flagged as partner souls before they are listed.
				soulitem.m_bIsPartnerSoul = true;
				list.Add(soulitem);
			}
            // Extra AwardItem1 to AwardItem5 entries are added only while the list holds fewer
            // than five. They never push it past five, but the fixed fields above are not capped.
            for (int j = 1; j <= 5; j++)
            {
                string awardAwarditem = m_LianXuQianDaoTable.GetIniData((month * 100 + i).ToString(), "AwardItem" + j);
                Item awarditem = CreateItem(awardAwarditem);
                if (list.Count < 5 && awarditem != null)
                {
                    list.Add(awarditem);
                }
            }            
            
            int itemday = System.Convert.ToInt32(m_LianXuQianDaoTable.GetIniData((month * 100 + i).ToString(), "ContDay"));

            // The state comes from the sign-in manager's m_GetAward at index i-1, so that array
            // needs at least five entries.
            int mystate = EverydayQianDaoManager.Get().m_Data.m_GetAward[i - 1];

            m_DangWeiList[i - 1].SetDangWeiData(itemday, list, i, mystate);
        }
    }

	/// <summary>
	/// Table cells hold "id;count", so "1001;5" gives item 1001 with count 5. An empty cell or "0"
	/// gives null, which the caller skips.
	/// </summary>
	private Item CreateItem(string item)
	{
		Item newitem = null;
		if ((item != string.Empty) && (item != "0"))
		{
			string[] s = item.Split(';');
			newitem = Item.GetItem(System.Convert.ToInt32(s[0]), 0);
			newitem.attribute_normal.count = System.Convert.ToInt32(s[1]);
		}

		return newitem;
	}

    void Close()
    {
        Show(false);
    }
}
