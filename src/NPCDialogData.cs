/*
 * Maps an int key to each NPC's talk script data in a single dictionary.
 */
using UnityEngine;
using System.Collections.Generic;

public class NPCDialogData
{
   public Dictionary<int, NpcBaseTalk> m_NpcScriptList = new Dictionary<int, NpcBaseTalk>();
}
