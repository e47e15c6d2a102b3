using UnityEngine;

/// <summary>
/// One of the little notice buttons of the main board (sky, hell, friend, mail, ...);
/// LittleButManager lays them out and tells each its slot type.
/// </summary>
public class LittleButton : MonoBehaviour
{
    public LittleButManager.TYPE m_eType;
}
