/*
 * Shows the level, equip, extra and total point values of one equipment slot. It also shows the
 * total as a percentage of that slot's maximum, which is looked up in GeneralManager's
 * m_PointList.
 */
using UnityEngine;

public class PointsInfo : MonoBehaviour {


    UILabel m_lblLv;
    UILabel m_lblEquip;
    UILabel m_lblExtra;
    UILabel m_lblTotal;
    UILabel m_lblRate;

    void Awake()
    {
        m_lblLv = transform.FindChild("Label(lv)").GetComponent<UILabel>();
        m_lblEquip = transform.FindChild("Label(equip)").GetComponent<UILabel>();
        m_lblExtra = transform.FindChild("Label(extra)").GetComponent<UILabel>();
        m_lblTotal = transform.FindChild("Label(total)").GetComponent<UILabel>();
        m_lblRate = transform.FindChild("Label(rate)").GetComponent<UILabel>();
    }
	void Start () {
	
	}
	
	void Update () {
	
	}

    public void SetData(int equipIndex, int lv, int equip, int extra, int total)
    {
        m_lblLv.text = lv.ToString();
        m_lblEquip.text = equip.ToString();
        m_lblExtra.text = extra.ToString();
        m_lblTotal.text = total.ToString();
        int index = 0;
        // Slot indexes map to m_PointList keys as 0→1, 1→2, 2→0 and 3→3. Any other index keeps key
        // 0.
        switch (equipIndex)
        {
            case 0: index = 1; break;
            case 1: index = 2; break;
            case 2: index = 0; break;
            case 3: index = 3; break;
        }
        // If the key is missing, the rate label keeps its previous text.
        if (GeneralManager.Get().m_PointList.ContainsKey(index))
        {
            int max = GeneralManager.Get().m_PointList[index];
            // Math.Max(1, max) avoids dividing by zero. Example: a total of 150 against a max of
            // 600 shows "25.00%".
            m_lblRate.text = ((float)total / (float)Mathf.Max(1, max) * 100f).ToString("0.00") + "%";
        }
    }
}
