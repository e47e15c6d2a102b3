/*
 * Holds a play flag, a two-second interval and AfficheAttr entries.
 */
using System.Collections.Generic;
using UnityEngine;

public class AfficheData
{
    public bool m_bPlay = false;
    public float interval = 2.0f;
    public List<AfficheAttr> m_affAttrList = new List<AfficheAttr>();
}
