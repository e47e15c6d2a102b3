/// <summary>
/// Where a tracked task leads: the map of its goal, which the world map marks
/// (MapManager.TaskMapEffect).
/// </summary>
public class TaskTrackSection
{
    public int mapid;

    public TaskTrackSection(int mapid)
    {
        this.mapid = mapid;
    }
}
