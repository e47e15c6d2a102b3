/*
 * Shows a monster's skill name as up to four characters over a background animation placed near
 * that monster. SkillNameBroad keeps a list of SkillNameActionPanel objects and calls Play on each
 * one every frame. ShowSkillNameAction picks a panel, reuses the one already bound to the same
 * monster or a free one when it can, and otherwise clones the prefab. Each panel runs its
 * animation, pauses, shows its characters for two seconds, and then hides itself and becomes free
 * to reuse.
 */
using System.Collections;
using System;
using UnityEngine;

public class SkillNameBroad : MonoBehaviour
{
    public GameObject m_Prefab;

    public ArrayList m_UsePanel;

    /// <summary>
    /// Sets up the template before it is ever cloned, so every panel made from m_Prefab by
    /// Instantiate carries SkillNameAction components already filled in. Each child except "sprite"
    /// must have an integer name, or int.Parse throws.
    /// </summary>
    private void Awake()
    {
        int panelCount = m_Prefab.transform.GetChildCount();

        for (int i = 0; i < panelCount; i++)
        {
            Transform child = m_Prefab.transform.GetChild(i);
            if (child.name != "sprite")
            {
                int index = int.Parse(child.name);
                SkillNameAction skillAction;
                // GetComponent is called on every path, so the setup works whether or not the
                // prefab already has the component.
                if (child.gameObject.GetComponent<SkillNameAction>() == null)
                {
                    skillAction = child.gameObject.AddComponent<SkillNameAction>();                  
                }
                else
                {
                    skillAction = child.gameObject.GetComponent<SkillNameAction>();
                }
                skillAction.m_Label = child.gameObject.GetComponent<UILabel>();
                skillAction.m_StartH = 22;
                skillAction.m_StartW = 22;
                skillAction.m_Index = index;
            }
        }
    }

    private void Start()
    {
        // SkillNameActionPanel's constructor reads this reference. No panel can be built before
        // this line runs.
        SkillNameManager.Get().m_SkillNameBroad = this;

        GameUI.Get().m_GameList.Add(SkillNameManager.Get());
        SetFont();

        // The list is made here, so a ShowSkillNameAction call that comes before Start would find
        // it null.
        m_UsePanel = new ArrayList();

        SkillNameManager.Get().Show(true);
    }

    public void ShowSkillNameAction(char[] nameString, int type, ObjMonster target)
    {
        // The panel is reused as is. InitData overwrites the text, colour scheme and timers of a
        // panel that may still be showing an earlier name.
        SkillNameActionPanel panel = GetPanelIndex(type, target);
        panel.InitData(type, nameString, target);
    }

    /// <summary>
    /// Looks in three steps, in order: a panel already tracking this monster, then any panel with
    /// m_IsUsing false, and only then a new one. A new panel adds itself to m_UsePanel inside Init,
    /// so the list only grows.
    /// </summary>
    private SkillNameActionPanel GetPanelIndex(int type, ObjMonster target)
    {
        foreach (SkillNameActionPanel panel in m_UsePanel)
        {
            if (panel.m_TargetMonster == target)
            {
                return panel;
            }
        }

        foreach (SkillNameActionPanel panel in m_UsePanel)
        {
            if (!panel.m_IsUsing)
            {
                return panel;
            }
        }

        // The new panel's type is not read by Init. InitData applies it afterwards.
        SkillNameActionPanel panel2 = new SkillNameActionPanel();
        panel2.Init(type, m_Prefab);
        return panel2;
    }

    /// <summary>
    /// Every panel in the list, free or busy, is played each frame. Play returns at once for panels
    /// not in use.
    /// </summary>
    private void Update()
    {
        foreach (SkillNameActionPanel panel in m_UsePanel)
        {
            panel.Play();
        }
    }

    private void SetFont()
    {
        // DontRequireReceiver keeps these broadcasts from logging errors for children without
        // SetLabel or SetLabelSize handlers.
        gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
        gameObject.BroadcastMessage("SetLabelSize", 22, SendMessageOptions.DontRequireReceiver);
    }
}

/// <summary>
/// A plain object that wraps one cloned name panel. It has a lifecycle: Init once, then InitData
/// for each name shown, Play once per frame, and Reset when the display ends.
/// </summary>
public class SkillNameActionPanel
{
    public GameObject m_PanelObj;

    public UISprite m_NameBgSprite;

    public UISpriteAnimation m_NameSpriteAni;
    public ETimer m_ETimer;
    public ETimer m_DuringETimer;

    private string m_BlackSpriteStart = "black_1";
    private string m_RedSpriteStart = "red_1";
    private string m_BlackSpriteEnd = "black_2";
    private string m_RedSpriteEnd = "red_2";

    public string m_BgSpriteStartName;
    public string m_BgSpriteEndName;

    public UILabel[] m_Labels;

    public ObjMonster m_TargetMonster;

    public int m_Index;
    public bool m_IsUsing;

    /// <summary>
    /// Static, so it is filled only by the first constructor call, and every later panel shares it.
    /// </summary>
    private static SkillNameBroad m_SkillNameBroad;

    public int m_LabelIndex;

    public SkillNameActionPanel()
    {
        if (m_SkillNameBroad == null)
        {
            m_SkillNameBroad = SkillNameManager.Get().m_SkillNameBroad;
        }
    }

	public void Init (int type, GameObject m_Prefab) 
	{
        // The clone goes under the same parent and at the same local position as the template, so
        // SetPanelPostion's local coordinates apply to it.
        m_PanelObj = (GameObject)GameObject.Instantiate(m_Prefab);
        m_PanelObj.name = m_Prefab.name;
        m_PanelObj.transform.parent = m_Prefab.transform.parent;
        m_PanelObj.transform.localPosition = m_Prefab.transform.localPosition;

        m_ETimer = new ETimer();
        m_DuringETimer = new ETimer();

        m_NameBgSprite = GetChildComponent<UISprite>("sprite", m_PanelObj.transform);
        m_NameSpriteAni = GetChildComponent<UISpriteAnimation>("sprite", m_PanelObj.transform);

        // The panel registers itself here. m_Index is the panel's position in the list right after
        // it is added.
        m_SkillNameBroad.m_UsePanel.Add(this);

        m_Labels = new UILabel[4];
        for (int i = 0; i < m_Labels.Length; i++)
        {
            m_Labels[i] = GetChildComponent<UILabel>(i.ToString(), m_PanelObj.transform);
        }
        m_Index = m_SkillNameBroad.m_UsePanel.IndexOf(this);
	}
	
	public void InitData(int type, char[] nameString, ObjMonster target)
	{
        // A type of 0 picks the black sprites and animation prefix, and any other value picks red.
        if (type == 0)
        {
            m_BgSpriteStartName = m_BlackSpriteStart;
            m_BgSpriteEndName = m_BlackSpriteEnd;
            m_NameSpriteAni.namePrefix = "black";
        }
        else
        {
            m_BgSpriteStartName = m_RedSpriteStart;
            m_BgSpriteEndName = m_RedSpriteEnd;
            m_NameSpriteAni.namePrefix = "red";
        }

        m_TargetMonster = target;
        // -1 holds the label index in its idle value until Play sets it to 0 when the pause ends.
        m_LabelIndex = -1;

        m_NameBgSprite.spriteName = m_BgSpriteStartName.ToString();

        m_NameSpriteAni.enabled = true;

        m_ETimer.Reset();
        m_DuringETimer.Reset();

        m_ETimer.Stop();
        m_DuringETimer.Stop();

        int i = 0;
        foreach (UILabel label in m_Labels)
        {
            // Children "0" to "3" are matched to labels in order. Each one gets a SkillNameAction,
            // copied from the template in SkillNameBroad.Awake.
            SkillNameAction skillAction = GetChildComponent<SkillNameAction>(i.ToString(), m_PanelObj.transform);
            skillAction.m_ParentPanel = this;
            skillAction.InitData();
            // Only the first four characters are shown. A five-character name such as "ABCDE"
            // shows "A","B","C","D", and shorter names leave the remaining labels blank.
            if (i < nameString.Length)
            {
                label.text = nameString[i].ToString();
            }
            else
            {
                label.text = string.Empty;
            }
            i++;
        }

        m_IsUsing = true;

        SetPanelPostion();

        // Scale one makes the panel visible again. Reset hid it with scale zero.
        m_PanelObj.transform.localScale = Vector3.one;
	}

    public void Play()
    {
        if (m_IsUsing)
        {
            // Nothing happens until the animation reaches the end sprite. The first frame there
            // turns the animation off and starts the 0.2 second pause.
            if (m_NameBgSprite.spriteName.Equals(m_BgSpriteEndName.ToString()))
            {
                if (m_NameSpriteAni.enabled == true)
                {
                    m_NameSpriteAni.enabled = false;
                    m_ETimer.Start();
                }
                else
                {
                    // When the pause ends, the label index is set to 0 and the 2 second display
                    // timer starts. When that timer ends, the panel is reset.
                    if (m_ETimer.m_IsStop == false && m_ETimer.TimePass(0.2f))
                    {
                        m_LabelIndex = 0;
                        m_ETimer.Stop();
                        m_DuringETimer.Start();
                    }
                    else if (m_DuringETimer.m_IsStop == false && m_DuringETimer.TimePass(2f))
                    {
                        Reset();
                        // Returns early so a panel that was just reset is not moved again.
                        return;
                    }
                }
                SetPanelPostion();
            }
        }
    }

    public void Reset()
    {
        m_IsUsing = false;

        m_TargetMonster = null;

        m_LabelIndex = -1;

        m_NameBgSprite.spriteName = m_BgSpriteStartName.ToString();

        m_NameSpriteAni.enabled = false;

        m_ETimer.Reset();
        m_DuringETimer.Reset();

        m_ETimer.Stop();
        m_DuringETimer.Stop();

        // Scale zero hides the panel without destroying it, so GetPanelIndex can hand it out
        // again.
        m_PanelObj.transform.localScale = Vector3.zero;
    }

    private void SetPanelPostion()
    {
        if (m_TargetMonster != null)
        {
            Vector3 m = m_TargetMonster.GetPosition();
            // The anchor is the model height minus 0.2 above the monster's position, and its width
            // plus 1 toward negative z. It is then projected into UI space with depth set to 0.
            m.y += m_TargetMonster.GetModelHeight() - 0.2f;
            m.z -= m_TargetMonster.GetModelWidth() + 1;

            Vector3 pos = Util.getUINameScreenPosition(m);
            pos.z = 0;
            m_PanelObj.transform.localPosition = pos;
        }
    }

    private T GetChildComponent<T>(string name, Transform parent) where T : Component
    {
        // Returns null when no direct child has that name. Callers use the result without
        // checking, so the template's child names are required.
        if (parent.FindChild(name) == null)
        {
            return null;
        }
        else
        {
            return parent.FindChild(name).GetComponent<T>();
        }
    } 
}
