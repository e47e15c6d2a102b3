/*
 * Runs a swipe-driven picker among four character models found by name in the scene, each given a
 * ModelSelectBroad in Start. During a drag, Update chooses a neighbouring model in m_ModelList and
 * moves the current and next models to the front or back with each frame's horizontal delta. On
 * release the swap is kept only if the next model has moved in front in z. SelectRole makes a
 * model current and passes its choice to CreateRoleManager. EnableModel shows or hides all four
 * models and resets the selection.
 */
using UnityEngine;

public class XuanrenBroad : MonoBehaviour 
{
	public ModelSelectBroad     m_CurModel;
	private ModelSelectBroad    m_NextModel;

	private GameObject          m_FC;
	private GameObject          m_FH;
	private GameObject          m_MC;
	private GameObject          m_MH;
	private GameObject          m_Logo;

	private GameObject[]        m_ModelList;

	/// <summary>
	/// -1 means no model is current or pending. Clear and EnableModel(false) return the index to
	/// this value.
	/// </summary>
	private int                 m_CurIndex = -1;
	private int                 m_NextIndex = -1;

	private float               m_LastMousePosX;

	private bool                m_bEnableModel;

	private int                 m_Dir;

	void Start () 
	{	
		m_FC = GameObject.Find("F000_C");
		m_FH = GameObject.Find("F000_H");
		m_MC = GameObject.Find("M000_C");
		m_MH = GameObject.Find("M000_H");

		m_FC.AddComponent("ModelSelectBroad");
		m_FH.AddComponent("ModelSelectBroad");
		m_MC.AddComponent("ModelSelectBroad");
		m_MH.AddComponent("ModelSelectBroad");

		// The order of this list decides which model a swipe reaches: dragging right lowers the
		// index and dragging left raises it.
		m_ModelList = new GameObject[] { m_MC, m_FC, m_MH, m_FH };

		EnableModel(false);
	}

	// Update is called once per frame
	void Update () 
	{
		if (m_bEnableModel)
        {
            if (Input.GetMouseButtonDown(0) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began))
			{
				m_LastMousePosX = GameInput.Get().GetPosX();
			}
            else if (Input.GetMouseButton(0) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Moved))
			{
				float tDeltaX = GameInput.Get().GetPosX() - m_LastMousePosX;

				// The neighbour is picked from the first move of a drag and stays fixed until
				// release.
				if(m_NextIndex == -1)
				{
					int tNextIndex = GetNextIndex(tDeltaX);
					if(tNextIndex >= 0)
					{
						m_NextIndex = tNextIndex;
						m_NextModel = m_ModelList[m_NextIndex].GetComponent("ModelSelectBroad") as ModelSelectBroad;
					}
				}
				else
				{
					// A positive dir means the drag keeps heading toward the neighbour. With
					// current 1 and next 0, a rightward delta of 10 gives (1-0)*10=10, so the next
					// model comes forward. Dragging back reverses this, and a zero delta pauses
					// both models.
					float dir = (m_CurIndex - m_NextIndex) * tDeltaX;

					if (dir > 0)
					{
						m_CurModel.GoBack();
						m_NextModel.GoFront();

						m_CurModel.SetDeltaX(tDeltaX);
						m_NextModel.SetDeltaX(tDeltaX);
					}
					else if (dir < 0)
					{
						m_CurModel.GoFront();
						m_NextModel.GoBack();

						m_CurModel.SetDeltaX(tDeltaX);
						m_NextModel.SetDeltaX(tDeltaX);
					}
					else
					{
						m_CurModel.Pause();
						m_NextModel.Pause();
					}
				}

				// Updated every frame, so tDeltaX is the movement since the last frame, not since
				// the press.
				m_LastMousePosX = GameInput.Get().GetPosX();
			}
            else if (Input.GetMouseButtonUp(0) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended))
			{
				if (m_NextModel != null)
				{
					if (IsReachTarget())
					{
						m_CurModel.GoBack();
						SelectRole(m_NextModel.gameObject);
						m_CurIndex = m_NextIndex;
					}
					else
					{
						m_CurModel.GoFront();
						m_NextModel.GoBack();
					}
				}

				m_NextModel = null;
				m_NextIndex = -1;
			}
		}
	}

	/// <summary>
	/// Example: current 2 with a negative delta gives 3. Current 0 with a positive delta gives -1,
	/// as do a zero delta and stepping past the last of the four models.
	/// </summary>
	private int GetNextIndex(float delta)
	{
		int tmpIndex = m_CurIndex;

		if (delta > 0)
		{
			tmpIndex--;
		}
		else if (delta < 0)
		{
			tmpIndex++;
		}
		else
		{
			tmpIndex = -1;
		}

		if (tmpIndex >= 0 && tmpIndex < m_ModelList.Length)
		{
			return tmpIndex;
		}
		
		return -1;
	}

	public void SelectModel(int index)
	{
		if (index >= 0 && index < m_ModelList.Length && index != m_CurIndex)
		{
			if (m_CurModel != null)
			{
				m_CurModel.GoBack();
			}
			SelectRole(m_ModelList[index]);

			m_CurIndex = index;
		}
	}

	private void SelectRole(GameObject target)
	{
		if (m_Logo != null && m_Logo.active)
		{
			m_Logo.SetActiveRecursively(false);
		}

		target.SetActiveRecursively(true);
		m_CurModel = target.GetComponent("ModelSelectBroad") as ModelSelectBroad;
		if (m_CurModel != null)
		{
			m_CurModel.GoFront();
		}

		// 设置角色
		if(target.name == m_FC.name)
		{
			CreateRoleManager.Get().SetChoice(1, 1);
		}
		else if(target.name == m_FH.name)
		{
			CreateRoleManager.Get().SetChoice(1, 0);
		}
		else if(target.name == m_MH.name)
		{
			CreateRoleManager.Get().SetChoice(0, 0);
		}
		else if(target.name == m_MC.name)
		{
			CreateRoleManager.Get().SetChoice(0, 1);
		}
	}

	public void EnableModel(bool enable)
	{
		m_bEnableModel = enable;

		if (m_FC != null)
		{
			m_FC.SetActiveRecursively(enable);
		}
		if (m_FH != null)
		{
			m_FH.SetActiveRecursively(enable);
		}
		if (m_MC != null)
		{
			m_MC.SetActiveRecursively(enable);
		}
		if (m_MH != null)
		{
			m_MH.SetActiveRecursively(enable);
		}
		if (m_Logo != null)
		{
			m_Logo.SetActiveRecursively(!enable);
		}

		if (!enable)
		{
			if (m_CurModel != null)
			{
				m_CurModel.GoBack();
			}
			m_CurIndex = -1;
		}
	}

	private bool IsReachTarget()
	{
		// The swap counts as done only when the next model's local z is greater than the current
		// one's. A missing model counts as not done.
		if (m_CurModel != null && m_NextModel != null)
			if (m_NextModel.transform.localPosition.z > m_CurModel.transform.localPosition.z)
				return true;

		return false;
	}

	public void Clear()
	{
		this.m_CurIndex = -1;
		this.m_NextIndex = -1;
	}
}
