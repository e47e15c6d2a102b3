using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's own shaders, for those the engine does not hold; each is kept by name once found.
/// Shaders are art: the one asked for comes back as a blank shader of that name.
/// </summary>
public class EShader
{
    static EShader m_Instance;

    Dictionary<string, Shader> m_ShaderDic = new Dictionary<string, Shader>();

    public static EShader Get()
    {
        if (m_Instance == null)
        {
            m_Instance = new EShader();
        }
        return m_Instance;
    }

    public Shader Find(string name)
    {
        Shader shader;
        if (!m_ShaderDic.TryGetValue(name, out shader))
        {
            shader = Shader.Find(name);
            m_ShaderDic[name] = shader;
        }
        return shader;
    }
}
