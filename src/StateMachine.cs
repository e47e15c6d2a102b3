////////////////////////////////////////////////////////////////////
// 基本状态机
//
//

using System.Collections;

/// <summary>
/// Base state with no behaviour of its own. Subclasses override Excute for each tick and EnterState
/// and LeaveState for transitions. m_StateType is the key that ChangeState looks up.
/// </summary>
public class StateBase
{
	public int m_StateType;

	public StateBase()
	{
	}

	public virtual void Excute()
	{
	}

	public virtual void EnterState()
	{
	}

	public virtual void LeaveState()
	{
	}

    public int GetState() { return m_StateType; }
}

public class StateMachine
{
	public ArrayList m_StateList;

	public StateBase m_CurrentState;

	public StateMachine()
	{

	}

	public void RegState(StateBase State)
	{
		if (m_StateList == null)
		{
			m_StateList = new ArrayList();
		}
		m_StateList.Add(State);
	}

	public void Run()
	{
        if (m_CurrentState != null)
        {
            m_CurrentState.Excute();
        }
	}

	public void ChangeState(int StateType)
	{
		// Picks the first registered state with the type. It does nothing when no state matches or
		// that state is already current; otherwise it leaves the old state before entering the new
		// one.
		for (int i = 0; i < m_StateList.Count; ++i)
		{
			if ((((StateBase)m_StateList[i]).GetState() == StateType) && (m_CurrentState != (StateBase)m_StateList[i]))
			{
				if (m_CurrentState != null)
				{
					m_CurrentState.LeaveState();
				}
				m_CurrentState = (StateBase)m_StateList[i];
				m_CurrentState.EnterState();
				return;
			}
		}
	}
		
	public void Clear()
	{
		m_StateList.Clear();
		m_StateList = null;
	}
	
	public void ClearCurrentState()
	{
		// Requires a current state to exist.
		m_CurrentState.LeaveState();
		m_CurrentState = null;
	}
}
