using UnityEngine;

/// <summary>
/// The 3D side of the client: the scene and its level, the camera, the objects' models and the
/// effects. GameMain ticks it every frame after the game state has run.
/// </summary>
public class EEngine
{
    static EEngine m_Instance;

    EScene m_Scene = new EScene();
    ECamera m_Camera;

    public static EEngine Get()
    {
        if (m_Instance == null)
        {
            m_Instance = new EEngine();
        }
        return m_Instance;
    }

    public void Init()
    {
        m_Camera = new ECamera();
    }

    public EScene GetScene()
    {
        return m_Scene;
    }

    public ECamera GetCamera()
    {
        return m_Camera;
    }

    /// <summary>
    /// Once a scene has loaded, before its camera is found: the screen stays on while a scene is
    /// played, and the camera's first follow in the new scene goes straight to the player.
    /// </summary>
    public void InitSettings()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        if (m_Camera != null)
        {
            m_Camera.m_IsFirst = true;
        }
    }

    /// <summary>
    /// Models and positions first, then the effects on them, then the camera that follows them.
    /// </summary>
    public void Tick()
    {
        EDrawObjManager.Get().Tick();
        ObjEffect.TickEffects();
        if (m_Camera != null)
        {
            m_Camera.Tick();
        }
    }
}
