using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's input on the world. In the game scene, and while no window forbids it
/// (m_bIsForbidOther), a tap selects the object it hits (a second tap on a selected foe attacks
/// it, a tap on another NPC walks there and talks) or walks to the ground it hits; a finger that
/// moves on the world works the joystick; Tab selects foes in turn from the nearest. The back key
/// asks whether to quit.
/// </summary>
public class GameInput
{
    static GameInput m_Instance;

    public bool m_bIsForbidOther = false;
    // The foes that can be tab-selected, nearest first (sortdislist).
    public Dictionary<MyObj, float> m_dislist = null;
    // How many tab selections were made in a row: the next one takes the foe at this place.
    public int m_iPressedTab = 0;
    // False while a tab selection asked for is not done yet (it is done in the next Tick).
    public bool m_bTabFinish = true;

    bool m_bTabActive;
    bool m_bTabChangeTarget;

    public static GameInput Get()
    {
        if (m_Instance == null)
        {
            m_Instance = new GameInput();
        }
        return m_Instance;
    }

    /// <summary>
    /// The x of the touch, or of the mouse, in screen pixels.
    /// </summary>
    public float GetPosX()
    {
        if (Input.touchCount > 0)
        {
            return Input.GetTouch(0).position.x;
        }
        return Input.mousePosition.x;
    }

    public void Tick()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            QuitGame(false);
        }

        GameMain game = GameMain.m_sGameMain;
        if (game == null || game.m_Me == null || game.m_State != GAME_STATE.GAME_STATE_GAME)
        {
            return;
        }

        if (!m_bTabFinish)
        {
            SelectTab();
        }

        if (m_bIsForbidOther)
        {
            return;
        }

        if (Input.GetKeyDown(KeyCode.Tab))
        {
            OnPressedTab(true, true);
        }

        if (UICamera.hoveredObject != null)
        {
            return;
        }
        if (Input.touchCount > 0)
        {
            // A finger put on the world takes the joystick, which shows once the finger moves; lifted
            // before that, it was a tap.
            Touch touch = Input.GetTouch(0);
            StickBroad stick = StickManager.Get().m_stickBroad;
            if (touch.phase == TouchPhase.Began && stick != null)
            {
                stick.touchid = 0;
                StickManager.Get().Show(true);
            }
            else if (touch.phase == TouchPhase.Ended && (stick == null || stick.transform.localScale == Vector3.zero))
            {
                OnTouchWorld(new Vector3(touch.position.x, touch.position.y, 0));
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            OnTouchWorld(Input.mousePosition);
        }
    }

    /// <summary>
    /// On leaving a scene: its objects are gone.
    /// </summary>
    public void Clear()
    {
        m_dislist = null;
        m_iPressedTab = 0;
        m_bTabFinish = true;
    }

    void OnTouchWorld(Vector3 screenPos)
    {
        Camera cam = Camera.main;
        if (cam == null)
        {
            return;
        }
        // The objects' colliders stay off but for this ray, so that the ground rays pass them.
        ObjMe me = GameMain.m_sGameMain.m_Me;
        EnableColliders(me, true);
        RaycastHit hit;
        bool hitAny = Physics.Raycast(cam.ScreenPointToRay(screenPos), out hit);
        EnableColliders(me, false);
        if (!hitAny)
        {
            return;
        }

        ObjMonster obj = FindObj(hit.collider);
        if (obj == null)
        {
            me.MoveTo(hit.point, null, 0);
            ClickEarthManager.Get().Start(hit.point);
            return;
        }
        if (obj == me || obj.IsDead())
        {
            return;
        }

        if (obj.IsTabSelectType())
        {
            if (me.m_Target == obj)
            {
                new AICommond_Attack(me, obj);
            }
            else
            {
                GameMain.m_sGameMain.CreateSelectedCircle(obj);
            }
        }
        else
        {
            GameMain.m_sGameMain.CreateSelectedCircle(obj);
            me.MoveTo(obj.GetPosition(), OnArriveTalk, obj.GetNPCID());
        }
    }

    void EnableColliders(ObjMe me, bool enable)
    {
        foreach (MyObj obj in ObjManager.Get().m_ObjArray)
        {
            ObjMonster monster = obj as ObjMonster;
            if (monster == null || monster == me)
            {
                continue;
            }
            if (enable)
            {
                monster.EnableCollider();
            }
            else
            {
                monster.DisableCollider();
            }
        }
    }

    // The loop-task NPC (globalconf XunHuanRenWuNpc) has no talk of its own: it opens the loop tasks.
    void OnArriveTalk(int npcId)
    {
        if (npcId == WindowTaskManager.m_xunhuanNPCID)
        {
            LoopTaskManager.Get().OpenLoopTask();
            return;
        }
        NPCDialogManager.Get().MoveStopNpcTalkWinPointTo(npcId);
    }

    /// <summary>
    /// The scene's object whose model (or draw object) the collider belongs to.
    /// </summary>
    ObjMonster FindObj(Collider collider)
    {
        foreach (MyObj obj in ObjManager.Get().m_ObjArray)
        {
            if (obj.m_DrawObj == null || obj.m_DrawObj.m_Obj == null)
            {
                continue;
            }
            for (Transform t = collider.transform; t != null; t = t.parent)
            {
                if (t == obj.m_DrawObj.m_Obj.transform)
                {
                    return obj as ObjMonster;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Asks for a tab selection (done in the next Tick): the foe at place m_iPressedTab from the
    /// nearest becomes the target when changeTarget, and is attacked when active.
    /// </summary>
    public void OnPressedTab(bool active, bool changeTarget)
    {
        m_bTabActive = active;
        m_bTabChangeTarget = changeTarget;
        m_bTabFinish = false;
    }

    void SelectTab()
    {
        m_bTabFinish = true;
        sortdislist();
        if (m_dislist.Count == 0)
        {
            m_iPressedTab = 0;
            return;
        }

        int index = m_iPressedTab % m_dislist.Count;
        MyObj target = null;
        foreach (MyObj obj in m_dislist.Keys)
        {
            if (index-- == 0)
            {
                target = obj;
                break;
            }
        }
        m_iPressedTab++;

        if (m_bTabChangeTarget)
        {
            GameMain.m_sGameMain.CreateSelectedCircle(target);
        }
        if (m_bTabActive)
        {
            new AICommond_Attack(GameMain.m_sGameMain.m_Me, target as ObjMonster);
        }
    }

    /// <summary>
    /// Lists the living foes that can be tab-selected by their distance to the player, nearest
    /// first.
    /// </summary>
    public void sortdislist()
    {
        ObjMe me = GameMain.m_sGameMain.m_Me;
        List<KeyValuePair<MyObj, float>> list = new List<KeyValuePair<MyObj, float>>();
        foreach (MyObj obj in ObjManager.Get().m_ObjArray)
        {
            ObjMonster monster = obj as ObjMonster;
            if (monster == null || monster == me || monster.IsDead() || !monster.IsTabSelectType())
            {
                continue;
            }
            list.Add(new KeyValuePair<MyObj, float>(obj, Vector3.Distance(obj.GetPosition(), me.GetPosition())));
        }
        list.Sort((a, b) => a.Value.CompareTo(b.Value));

        m_dislist = new Dictionary<MyObj, float>();
        foreach (KeyValuePair<MyObj, float> pair in list)
        {
            m_dislist.Add(pair.Key, pair.Value);
        }
    }

    /// <summary>
    /// With isQuit the game is left (the connection closed first); without, the player is asked.
    /// </summary>
    public void QuitGame(bool isQuit)
    {
        if (!isQuit)
        {
            QuitGameManager.Get().Show(true);
            return;
        }
        Net.Get().DisConect();
        Application.Quit();
    }
}
