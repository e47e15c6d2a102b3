/*
 * Base for popup boxes. Each popup adds itself to PopboxMgr's list on Awake, holds two callbacks
 * and a checkbox state, and runs a countdown that subclasses handle in TimeEndCallBack.
 */
using UnityEngine;

public class PopboxBase : MonoBehaviour 
{
	public ETimer m_Timer = new ETimer();
	public int m_TimeSpan;
	public bool m_bIsChecked;

	public Func1 m_Func1;
	public Func2 m_Func2;

	void Awake()
	{
		PopboxMgr.Get().m_List.Add(this);
	}

	void Update()
	{

	}

	/// <summary>
	/// Update is empty, so this runs only when called. Each second it lowers m_TimeSpan by one, and
	/// at 0 it stops the timer and calls TimeEndCallBack once.
	/// </summary>
	public void Tick()
	{
		if(m_TimeSpan > 0)
		{
			if(m_Timer.TimePass(1.0f))
			{
				m_TimeSpan--;

				if(m_TimeSpan == 0)
				{
					m_Timer.Stop();

					TimeEndCallBack();
				}
			}
		}
	}

	public virtual void TimeEndCallBack()
	{

	}

	public void TimeStart(int timeSpan)
	{
		m_TimeSpan = timeSpan;
		m_Timer.Start();
	}

	public void ForbidOtherOperate(bool isForbid)
	{
		if(isForbid)
		{
			// Needs a BoxCollider on this object, which is stretched to the screen.
			BoxCollider box = gameObject.collider as BoxCollider;
			box.size = new Vector3(Screen.width, Screen.height, 0);
			GameInput.Get().m_bIsForbidOther = true;
			UICamera.selectedObject = null;
		}
		else
		{
			GameInput.Get().m_bIsForbidOther = false;
		}
	}

	public void OnActivate(bool isActive)
	{
		m_bIsChecked = isActive;
	}

	public virtual void Sets(Deploy deploy)
	{
		Clear();
	}

	public virtual void Clear()
	{
		ForbidOtherOperate(false);
		m_Func1 = null;
		m_Func2 = null;
	}


	public virtual void Event1()
	{

	}

	public virtual void Event2()
	{
		
	}
}
