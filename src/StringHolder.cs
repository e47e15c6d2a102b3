/// <summary>
/// An asset holding a list of strings: the bone names a skinned part of a model binds to.
/// </summary>
public class StringHolder : UnityEngine.Object
{
    public string[] content = new string[0];
}
