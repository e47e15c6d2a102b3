/// <summary>
/// An action of an object: the animation clip to play and how to play it, and how far it got.
/// m_ActType: 0 plays at once (rewinding when m_bRewind), 1 cross-fades, 2 queues, 3 cross-fades
/// queued; m_ActMode: 0 plays once, 1 loops.
/// </summary>
public class EAction
{
    public string m_ActionIDS = string.Empty;
    public int m_ActMode;
    public int m_ActType;
    public bool m_bRewind;
    public float m_CurrentPercent;
    public float m_LastPercent;
    public bool m_IsOver;
}
