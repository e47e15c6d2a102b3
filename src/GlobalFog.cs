using UnityEngine;

/// <summary>
/// A camera image effect; ECamera turns it off on the scene's camera. Nothing is drawn here.
/// </summary>
public class GlobalFog : MonoBehaviour
{
}
