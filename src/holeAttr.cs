/// <summary>
/// One gem hole of a piece of equipment, as eITEMATTRIBUTE_EQU.holeList holds it; the gem set in
/// it is an item of the equipment's list, placed by its index.
/// </summary>
public class holeAttr
{
}
