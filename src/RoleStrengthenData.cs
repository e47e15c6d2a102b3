/*
 * Declares three data holders. AttackPowerChangeData collects an attack power value, upgrade
 * entries, Attribute values by key and an int list. Attribute holds four stats, and UpgradeData
 * pairs an UpgradeType with a count.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AttackPowerChangeData
{
    public bool beginCalculate;
    public int AttackPower;
    public List<UpgradeData> m_attackUpList = new List<UpgradeData>();
    public Dictionary<int, Attribute> m_collectionList = new Dictionary<int, Attribute>();//第三个侠客栏页面对应的属性
    public List<int> m_prof0List = new List<int>();
    /// <summary>
    /// Clears the collections in place rather than replacing them, so code holding these list or
    /// dictionary references sees them emptied.
    /// </summary>
    public void ResetData()
    {
        this.AttackPower = 0;
        this.beginCalculate = false;
        this.m_attackUpList.Clear();
        this.m_collectionList.Clear();
        this.m_prof0List.Clear();
    }

}
public class Attribute
{
    public int attack;
    public int defense;
    public int hp;
    public int roar;
    public Attribute(int attack1, int defense1, int hp1, int roar1)
    {
        this.attack = attack1;
        this.defense = defense1;
        this.hp = hp1;
        this.roar = roar1;
    }
}
public class UpgradeData
{
    public UpgradeType type;
    public int count;
    public UpgradeData(UpgradeType type1, int count1)
    {
        this.type = type1;
        this.count = count1;
    }
}
