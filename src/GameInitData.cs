/*
 * Tracks a map load: state flags, the map id, data totals and the names to load, plus one tip
 * string shared by all instances.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameInitData{
    public static string tips = "";
    public bool isactive = false;
    public bool isloading = false;
    public bool isfinished = false;
    public int mapId = 0;
    public int totalDataCount = 0;
    public float totaldata = 0;
    public List<string> LoadList = new List<string>();
}
