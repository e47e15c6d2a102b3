////////////////////////////////////////////////////////////////////
// 支持（多状态的）状态机
//
//

using System.Collections;


/// <summary>
/// Script prototype: a subclass sets m_ID, Clone makes a fresh instance for each run, and Do runs
/// once per Tick and returns true when the script has finished.
/// </summary>
public abstract class MyScript
{
	public  int 	m_ID;
	public  MyObj 	m_Obj;

	protected MyScript()
	{

	}

	public abstract MyScript Clone();

	virtual public bool Do()
	{
		return true;
	}

}

public class MyScriptManager
{
	public 	Hashtable 		m_Scripts;
	public 	ArrayList		m_RuningScripts;
	public 	ArrayList		m_DoneList;

	public MyScriptManager()
	{
		m_Scripts 		= new Hashtable();
		m_RuningScripts = new ArrayList();
		m_DoneList		= new ArrayList();
	}

	public static MyScriptManager ms_Mgr;

	/// <summary>
	/// The first call creates the shared manager and registers all scripts.
	/// </summary>
	public static MyScriptManager Get()
	{
		if(ms_Mgr == null)
		{
			ms_Mgr = new MyScriptManager();

			ms_Mgr.RegAllScripts();
		}
		return ms_Mgr;
	}

	public void RegScrpt(MyScript Sc)
	{
		// Keyed by the ID as text; Hashtable.Add throws on a duplicate ID.
		m_Scripts.Add(Sc.m_ID.ToString(),Sc);
	}

	public void DoScript(int ID,MyObj Obj)
	{
		// Unknown IDs are ignored. Each run gets its own clone, so m_Obj is never shared between
		// runs.
		MyScript Sc = CreateScript(ID);

		if(Sc == null)
		{
			return;
		}

		Sc.m_Obj 		= Obj;

		m_RuningScripts.Add(Sc);
	}

	public void Tick()
	{
		for(int i = 0 ; i < m_RuningScripts.Count ; i ++)
		{
			if( ((MyScript)m_RuningScripts[i]).Do())
			{
				// Finished indices are collected during the loop and removed afterwards from
				// highest to lowest, so earlier indices stay valid: finished {1, 3} removes 3,
				// then 1.
				m_DoneList.Add(i);
			}
		}

		DelDoneScripts();
	}

	public void DelDoneScripts()
	{
		for(int i = m_DoneList.Count - 1 ; i >= 0 ; i --)
		{
			m_RuningScripts.RemoveAt((int)m_DoneList[i]);
		}

		m_DoneList.Clear();
	}

	public void Clear()
	{
		m_RuningScripts.Clear();
		m_DoneList.Clear();
	}

	public MyScript CreateScript(int ID)
	{
		MyScript Sc = (MyScript)m_Scripts[ID.ToString()] ;

		if(Sc == null)
		{
			return null;
		}

		return Sc.Clone();
	}

	public void RegAllScripts()
	{
		RegScrpt(new Script1000());
	}
}

public class Script1000:MyScript
{
	public Script1000()
	{
		m_ID = 1000;
	}

	public override MyScript Clone()
	{
		return new Script1000();
	}

	/// <summary>
	/// Finishes on its first Tick.
	/// </summary>
	public override bool Do()
	{
		return true;
	}
}

public class ScriptFunc
{
	public static void GetGet()
	{

	}
}
