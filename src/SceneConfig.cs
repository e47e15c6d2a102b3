/// <summary>
/// Scene ids the boards send the player to.
/// </summary>
public static class SceneConfig
{
    /// <summary>
    /// The dan-house training ground (the scene of the furnace NPC 29001001, the one MainButton's
    /// xiulianchang button goes to), where a dan-house stage is prepared.
    /// </summary>
    public const int DANLU_AWARD_PREPARE_SCENE = 9001;
}
