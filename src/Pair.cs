/// <summary>
/// Two values kept together (an item id and its count, an animation's start and end).
/// </summary>
public class Pair<T0, T1>
{
    public T0 first;
    public T1 second;

    public Pair(T0 first, T1 second)
    {
        this.first = first;
        this.second = second;
    }
}
