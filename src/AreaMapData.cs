/*
 * Declares an empty class, so its instances carry no fields or behavior.
 */
using UnityEngine;

public class AreaMapData
{
}
