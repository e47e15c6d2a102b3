// Part of the replacement for the NGUI 2.x library: UIAnchor, which names the camera whose screen a board is anchored to.
using UnityEngine;

/// <summary>
/// Holds the camera. Nothing is drawn, so the object keeps the position its prefab gives it
/// rather than being moved to a side of the screen.
/// </summary>
public class UIAnchor : MonoBehaviour
{
    public Camera uiCamera;
}
