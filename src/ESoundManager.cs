using UnityEngine;

/// <summary>
/// 音效
/// Sound effects heard at a place in the world, while sound effects are switched on in the
/// settings (NGUITools.soundVolume). The stand-in host has no audio, so a played effect is only
/// written to the log.
/// </summary>
public class ESoundManager
{
    static ESoundManager m_Instance;

    public static ESoundManager Get()
    {
        if (m_Instance == null)
        {
            m_Instance = new ESoundManager();
        }
        return m_Instance;
    }

    public void PlaySoundEffect(string name, Vector3 pos)
    {
        if (NGUITools.soundVolume <= 0f || string.IsNullOrEmpty(name))
        {
            return;
        }

        Debug.Log("sound " + name + " at " + pos + " volume " + NGUITools.soundVolume);
    }
}
