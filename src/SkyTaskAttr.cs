/// <summary>
/// One sky task slot: the task id, its quality (the slot, 1 to 3) and its EMYIJIETASKSTATE.
/// </summary>
public class SkyTaskAttr
{
    public int m_skyTaskID;
    public int m_taskQuality;
    public int m_taskState;
}
