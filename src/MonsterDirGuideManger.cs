/*
 * During plot maps, an edge-of-screen arrow points toward the nearest live tab-selectable monster
 * that is outside the camera view. Get creates the instance and runs Init on it. Each Update first
 * re-sorts if m_bIsNeedSort was set. It then hides the arrow whenever any monster in GameInput's
 * distance list is on screen; otherwise it lets tab targeting pick a target, rebuilds and sorts
 * the off-screen list, and places the arrow from the list's first entry. Show requests the board's
 * load on the first call, whether showing or hiding.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MonsterDirGuideManger : UIBase {
	
	private static MonsterDirGuideManger m_Mgr = null ;
	
	public	MonsterDirGuideBoard m_Board = null;
	
	/// <summary>
	/// Holds KeyValuePair&lt;MyObj, float&gt; entries pairing an off-screen monster with its world
	/// distance to the player, ascending after sortNotInViewDisList.
	/// </summary>
	private ArrayList m_NotInViewDisList = new ArrayList();
	private MyObj m_OMTarget = null;
	private MyObj nearest = null;
	private float m_fnivDistance = -1;	//不在视野里的最近目标
	/// <summary>
	/// Consumed once by the next plot-map Update, which clears it before re-sorting.
	/// </summary>
	public bool m_bIsNeedSort = false;
	
	public MonsterDirGuideManger()
	{
		
	}
	
	public static MonsterDirGuideManger Get()
	{
		if (null == m_Mgr)
		{
			m_Mgr = new MonsterDirGuideManger();
			m_Mgr.Init();
		}
		return m_Mgr;
	}

	public override void Init()
	{
		m_Name = "MonsterDirGuideManger";
		m_SrcName = "MonsterDirGuideBoard";
	}
	
	public override void Show(bool isShow)
	{
		m_isOpen = isShow;
		
		if (!m_is_SendLoad)
		{
			m_is_SendLoad = true;
			EUI.Get().Load(m_SrcName);
		}
		
		if (null != m_Board)
		{
			// SetActive is called only when the state differs, so the per-frame Show calls from
			// Update cost nothing when unchanged.
			if(isShow != m_Board.gameObject.activeSelf)
			{
				m_Board.gameObject.SetActive(isShow);
			}
		}
	}
	
	public override void Update()
	{
		// Outside plot maps, Update leaves the board in whatever state it was last set to.
		if(GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_PLOT)
		{
			if(m_bIsNeedSort)
			{
				m_bIsNeedSort = false;
				GameInput.Get().sortdislist();
				// Without a distance list the old off-screen list is kept but still re-sorted.
				if(GameInput.Get().m_dislist != null)
				{
					updateNotInViewDisList();
				}
				sortNotInViewDisList();
			}
			if(AnyoneInView())
			{
				Show(false);
			}
			else
			{
				setTarget();
				UpdateGuideDir();
				if(IsHaveMonsterNotInView())
				{
					Show(true);
				}
				else
				{
					Show(false);
				}
			}
		}
	}
	
	/// <summary>
	/// 是否有怪物在视野里
	/// </summary>
	private bool AnyoneInView()
	{
		// Bounds are strict: a point exactly on a viewport edge at 0 or 1 counts neither as in
		// view here nor as out of view in updateNotInViewDisList.
		if(GameInput.Get().m_dislist != null)
		{
			foreach(KeyValuePair<MyObj,float> pair in GameInput.Get().m_dislist)
			{
				Vector3 vp = Camera.main.WorldToViewportPoint(pair.Key.GetPosition());
				if(vp.x < 1 && vp.x > 0 && vp.y < 1 && vp.y > 0)
				{
					return true;
				}
			}
		}
		return false;
	}
	
	/// <summary>
	/// 设置没有选中目标的情况下寻找目标
	/// </summary>
	private void setTarget()
	{
		// With no target, a tab selection is tried only while standing, in the JING_JIE state or
		// during a skill move, then the off-screen list is rebuilt.
		if(GameMain.m_sGameMain.m_Me.m_Target == null)
		{
			if(GameMain.m_sGameMain.m_Me.GetActionState() == OBJ_ACTION.OBJ_STATE_STAND ||
				GameMain.m_sGameMain.m_Me.GetActionState() == OBJ_ACTION.OBJ_STATE_JING_JIE ||
				GameMain.m_sGameMain.m_Me.m_bSkillMove)
			{
				GameInput.Get().OnPressedTab(false, true);
				updateNotInViewDisList();
				sortNotInViewDisList();
			}
		}
		else if(!(GameMain.m_sGameMain.m_Me.m_Target as ObjMonster).IsTabSelectType())
		{
			GameMain.m_sGameMain.m_Me.m_Target = null;
			monsterPressedVoidTab(false, true);
			updateNotInViewDisList();
			sortNotInViewDisList();
		}
	}

	private void monsterPressedVoidTab(bool active = false, bool changetarget = true)
	{
		// m_iPressedTab is zeroed before and after, so this tab press does not advance GameInput's
		// tab counter.
		if(GameInput.Get().m_bTabFinish)
		{
			if(GameMain.m_sGameMain.m_Me.m_Target == null || GameMain.m_sGameMain.m_Me.m_Target.IsDead())
			{
				GameInput.Get().m_iPressedTab = 0;
				GameInput.Get().OnPressedTab(active, changetarget);
				GameInput.Get().m_iPressedTab = 0;
			}
		}
	}

	/// <summary>
	/// 判断视野外是否有怪物
	/// </summary>
	private bool IsHaveMonsterNotInView()
	{
		if(m_NotInViewDisList != null && m_NotInViewDisList.Count > 0)
		{
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// 将所有不在视野里的目标存到List中去
	/// </summary>
	private void updateNotInViewDisList()
	{
		// The list is emptied and rebuilt from every object, keeping only live, tab-selectable
		// monsters outside the viewport.
		m_NotInViewDisList.Clear();
		foreach (MyObj obj in ObjManager.Get().m_ObjArray)
		{
			if (obj.GetObjType() == OBJ_TYPE.OBJ_TYPE_MONSTER && (obj as ObjMonster).IsTabSelectType() && !obj.IsDead())
			{
				Vector3 vp = Camera.main.WorldToViewportPoint(obj.GetPosition());
				if(vp.x > 1 || vp.x < 0 || vp.y > 1 || vp.y < 0)
				{
					float distance = Vector3.Distance(obj.GetPosition(), GameMain.m_sGameMain.m_Me.GetPosition());
					KeyValuePair<MyObj, float> entry = new KeyValuePair<MyObj, float>(obj, distance);
					m_NotInViewDisList.Add(entry);
				}
			}
		}
	}
	
	/// <summary>
	/// 对将所有不在视野里的目标比较排序
	/// </summary>
	private void sortNotInViewDisList()
	{
		// Insertion sort by ascending distance that drops dead entries; an equal distance goes
		// after existing ones. Example: 5, 2, 8 gives [5], then 2 is below the first so [2,5],
		// then 8 is at least the last so [2,5,8]; another 5 then lands at index 2, giving
		// [2,5,5,8].
		if(m_NotInViewDisList != null)
		{
			ArrayList sortedList = new ArrayList();
			foreach(KeyValuePair<MyObj,float> entry in m_NotInViewDisList)
			{
				if(entry.Key.IsDead())
				{
					continue;
				}
				if(sortedList.Count == 0)
				{
					sortedList.Add(entry);
					continue;
				}
				int count = sortedList.Count;
				for(int j = 0; j < count; j++)
				{
					KeyValuePair<MyObj,float> last = (KeyValuePair<MyObj,float>)sortedList[sortedList.Count - 1];
					if(entry.Value >= last.Value)
					{
						sortedList.Add(entry);
						break;
					}
					KeyValuePair<MyObj,float> first = (KeyValuePair<MyObj,float>)sortedList[0];
					if(entry.Value < first.Value)
					{
						sortedList.Insert(0, entry);
						break;
					}
					KeyValuePair<MyObj,float> current = (KeyValuePair<MyObj,float>)sortedList[j];
					if(entry.Value >= current.Value)
					{
						KeyValuePair<MyObj,float> next = (KeyValuePair<MyObj,float>)sortedList[j + 1];
						if(entry.Value < next.Value)
						{
							sortedList.Insert(j + 1, entry);
							break;
						}
					}
				}
			}
			// An empty list is kept as is; otherwise the sorted copy replaces it, even when every
			// entry was dead and the copy is empty.
			if(m_NotInViewDisList.Count > 0)
			{
				m_NotInViewDisList.Clear();
				m_NotInViewDisList = sortedList;
			}
		}
	}
	
	/// <summary>
	/// 根据最近目标来更新方向指引组件
	/// </summary>
	private void UpdateGuideDir()
	{
		if(m_NotInViewDisList != null && m_NotInViewDisList.Count > 0)
		{
			Vector3 ownPosition = ((KeyValuePair<MyObj,float>)m_NotInViewDisList[0]).Key.GetPosition();
			Vector3 screenpos = Camera.main.WorldToScreenPoint(ownPosition);
			Vector3 myselfPostion = Camera.main.WorldToScreenPoint(GameMain.m_sGameMain.m_Me.GetPosition());
			Rect r = GameUI.Get().m_UICamera.pixelRect;
			// The arrow is held 19 pixels inside the UI camera's pixel rect.
			int margin = 19;
			Vector3 resultPlace = new Vector3(0, 0, 0);
			EM_MONSTERGUIDEDIR guideDir = EM_MONSTERGUIDEDIR.DIR_UP;
			// Horizontal overflow is checked first, so a target past a corner gets LEFT or RIGHT.
			// Example: rect 0..1280 by 0..720 and target at (-50, 800) gives x 19, y 701 and
			// DIR_LEFT.
			if(screenpos.x < r.xMin)
			{
				resultPlace.x = r.xMin + margin;
				if(screenpos.y < r.yMin + margin)
					resultPlace.y = r.yMin + margin;
				else if(screenpos.y > r.yMax - margin)
					resultPlace.y = r.yMax - margin;
				else
					resultPlace.y = screenpos.y;
				guideDir = EM_MONSTERGUIDEDIR.DIR_LEFT;
			}
			else if(screenpos.x > r.xMax)
			{
				resultPlace.x = r.xMax - margin;
				if(screenpos.y < r.yMin + margin)
					resultPlace.y = r.yMin + margin;
				else if(screenpos.y > r.yMax - margin)
					resultPlace.y = r.yMax - margin;
				else
					resultPlace.y = screenpos.y;
				guideDir = EM_MONSTERGUIDEDIR.DIR_RIGHT;
			}
			else if(screenpos.y > r.yMax)
			{
				resultPlace.y = r.yMax - margin;
				if(screenpos.x < r.xMin + margin)
					resultPlace.x = r.xMin + margin;
				else if(screenpos.x > r.xMax - margin)
					resultPlace.x = r.xMax - margin;
				else
					resultPlace.x = screenpos.x;
				guideDir = EM_MONSTERGUIDEDIR.DIR_UP;
			}
			else if(screenpos.y < r.yMin)
			{
				resultPlace.y = r.yMin + margin;
				if(screenpos.x < r.xMin + margin)
					resultPlace.x = r.xMin + margin;
				else if(screenpos.x > r.xMax - margin)
					resultPlace.x = r.xMax - margin;
				else
					resultPlace.x = screenpos.x;
				guideDir = EM_MONSTERGUIDEDIR.DIR_DOWN;
			}
			
			// The clamped pixel position, with z 0, is turned into a UI world point for the board.
			resultPlace = GameUI.Get().m_UICamera.ScreenToWorldPoint(resultPlace);
			
			if(null != m_Board)
			{
				m_Board.SetPosAndDir(resultPlace, guideDir);
			}
		}
	}
}
