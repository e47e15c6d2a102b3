using System.Collections.Generic;

/// <summary>
/// The continuous-login reward (JinDan NPC): the days signed in of the days needed, whether today
/// can still be signed, and the final reward's items as (item id, count) pairs.
/// </summary>
public class ContinuousLoginData
{
    public int curDay;
    public int totalDay;
    public bool canSign;
    public List<Pair<int, int>> selectedItems = new List<Pair<int, int>>();
}
