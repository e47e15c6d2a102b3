/*
 * Queue of ModuleCells whose first-open animation plays one at a time. Add ignores duplicates and
 * starts playback when idle. Prepare clones the head cell's object, strips its interactive parts,
 * centres it on the UI camera and hands it to a FirstOpen component. Delete removes an entry and
 * starts the next one. SetNextFunction queues the loaded NewWanFaSimple board's ModuleCell and
 * hides that board.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class FirstOpenManager : UIBase 
{
    private static FirstOpenManager m_Manager = null;
    private GameObject m_Go;
    /// <summary>
    /// True while a clone for the head entry is playing; Add starts Prepare only when it is false.
    /// </summary>
    private bool m_bIsPlaying = false;
    private List<ModuleCell> m_List = new List<ModuleCell>();

    /// <summary>
    /// 初始化
    /// </summary>
    public static FirstOpenManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new FirstOpenManager();
            m_Manager.Init();
        }
        return m_Manager;
    }

    public void Init()
    {
    }

    public override void Update()
    {
    }

    public override void Clear()
    {
        base.Clear();
        m_List.Clear();
    }

    public void Add(ModuleCell targetCell)
    {
        // Duplicates are detected by reference, and a cell already queued is ignored.
        foreach (ModuleCell item in m_List)
        {
            if (item == targetCell)
                return;
        }
        m_List.Add(targetCell);
        if (!m_bIsPlaying)
            Prepare();
    }

    public void Delete(ModuleCell target)
    {
        // Remove does nothing if target is absent, but the flag is still cleared and Prepare plays
        // whatever is now at the head.
        m_List.Remove(target);
        m_bIsPlaying = false;
        m_Go = null;
        Prepare();
    }


    private void Prepare()
    {
        if (m_List.Count > 0)
        {
            m_bIsPlaying = true;
            // A cell with m_IsTop false gets its new-function button position set by MainManager
            // before it is cloned.
            if (m_List[0].m_IsTop == false)
            {
                MainManager.Get().SetNewFunctionButPos(m_List[0]);
            }
            m_Go = UnityEngine.Object.Instantiate(m_List[0].gameObject) as GameObject;
            m_Go.SetActiveRecursively(true);
            m_Go.transform.parent = m_List[0].gameObject.transform.parent;
            m_Go.transform.localScale = Vector3.one;
            // The clone's collider is removed so it takes no clicks; the skill module gets a
            // separate child BoxCollider at the clone's origin.
            UnityEngine.Object.Destroy(m_Go.collider);
            
            ModuleCell tempModuleCell = m_Go.GetComponent<ModuleCell>();
            if (tempModuleCell != null)
            {
                tempModuleCell.Open();
                if (tempModuleCell.m_eModule == EM_MODULES.MODULES_SKILL)
                {
                    new GameObject
                    {
                        transform =
                            {
                                parent = m_Go.transform,
                                localPosition = Vector3.zero,
                                localScale = new Vector3(3000,30000,0)
                            }
                    }.AddComponent<BoxCollider>();
                }
            }

            // The bubble child, the activity-open sprite and the NewWanFaSimpleBoard component are
            // removed from the clone, each only if present.
            Transform bubble = m_Go.transform.FindChild("Bubble");
            if (bubble != null)
            {
                UnityEngine.Object.Destroy(bubble.gameObject);
            }

            bubble = m_Go.transform.FindChild("Sprite (activityOpen)");
            if (bubble != null)
            {
                UnityEngine.Object.Destroy(bubble.gameObject);
            }

            NewWanFaSimpleBoard boad = m_Go.GetComponent<NewWanFaSimpleBoard>();
            if (boad != null)
            {
                UnityEngine.Object.Destroy(boad);
            }

            // The screen centre is converted to world space with the UI camera, then local z is
            // set to -15.
            m_Go.transform.position = GameUI.Get().m_UICamera.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height / 2, 0));
            m_Go.transform.localPosition = new Vector3(m_Go.transform.localPosition.x, m_Go.transform.localPosition.y, -15);
            m_Go.AddComponent<UIPanel>();
            FirstOpen tempFirstOpen = m_Go.AddComponent<FirstOpen>();
            tempFirstOpen.Play(m_List[0]);
        }
    }

    public bool SetNextFunction()
    {
        // Returns false if the board is missing, not yet loaded or has no ModuleCell. Otherwise it
        // queues the cell, hides the board and returns true.
        if (NewWanFaSimpleManager.Get().m_Broad == null)
        {
            return false;
        }
        if (NewWanFaSimpleManager.Get().m_Broad.m_LoadOk == false)
        {
            return false;
        }

        ModuleCell targetCell = NewWanFaSimpleManager.Get().m_Broad.GetComponent<ModuleCell>();
        if (targetCell == null)
        {
            return false;
        }
        FirstOpenManager.Get().Add(targetCell);

        NewWanFaSimpleManager.Get().Show(false);
        
        return true;
    }

}
