using System.Collections;

/// <summary>
/// A role's worn equipment: the list of its equipment Items, as DataGeneral.m_EquipList holds it.
/// </summary>
public class Equip_Inventory : ArrayList
{
}
