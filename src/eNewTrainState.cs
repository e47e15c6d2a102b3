/// <summary>
/// Names of the training board's states as NewTrainBroad tests them.
/// </summary>
public static class eNewTrainState
{
    public const NewTrainState NewTrainState_NotTrain = NewTrainState.NORMAL;
}
