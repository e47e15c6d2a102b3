/// <summary>
/// Wing infusion (zhuling) state shown by ZhulingBroad. m_CurLevel is one-based: the wing level
/// from the server plus one.
/// </summary>
public class ZhulingData
{
    public int m_CurLevel = 1;
    public int m_MaxLevel;
    public int m_JinDuZhi;      // 当前进度值
    public int m_BaoJi;         // 上次注灵的暴击倍数
}
