using UnityEngine;

/// <summary>
/// A camera image effect that keeps objectFocus sharp (the player, set by ECharModel); ECamera
/// turns it off on the scene's camera. Nothing is drawn here.
/// </summary>
public class HeightDepthOfField : MonoBehaviour
{
    public Transform objectFocus;
}
