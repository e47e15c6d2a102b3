/*
 * Shared path finder over Unity's NavMesh. FindPath checks and clears m_Is_CanUse, then StartPath
 * computes the route synchronously. StartPath stores the corners, invokes the callback and sets
 * the flag again, so FindPath returns the same corners it passed to the callback. SetFinderData
 * and SetCanUse just set both flags to true.
 */
using UnityEngine;

public delegate void OnPathFindOverFunc( Vector3[] res );

public class PathFind {
	/// <summary>
	/// Created lazily by Get; every caller shares its flags, callback and last path.
	/// </summary>
	public static PathFind ms_Find = null;

	public static PathFind Get() {
		if(ms_Find==null) {
			ms_Find = new PathFind();
		}

		return ms_Find;
	}

	//规避对象
	protected GameObject m_PathObj = null;
	//规避完毕
	protected Vector3[] m_PathPointS = null;
	//可以使用
	public bool m_Is_CanUse;
	//是否使用了NavMesh
	public bool m_Is_UseNavMesh;

	protected OnPathFindOverFunc m_Func;

	/// <summary>
	/// 设置已有数据
	/// </summary>
	/// <param name="Data"></param>
	/// <returns></returns>
	public bool SetFinderData( byte[] Data ) {
		m_Is_CanUse = true;
		m_Is_UseNavMesh = true;
		return true;
	}

	public void SetCanUse() {
		m_Is_CanUse = true;
		m_Is_UseNavMesh = true;
	}

	/// <summary>
	/// 查找路径
	/// </summary>
	/// <param name="Start"></param>
	/// <param name="End"></param>
	/// <param name="func"></param>
	/// <returns></returns>
	public Vector3[] FindPath( Vector3 Start, Vector3 End, OnPathFindOverFunc func ) {
		// m_Is_CanUse defaults to false, so this returns null until SetFinderData or SetCanUse
		// runs. It also returns null when called from inside the callback, since the flag is still
		// cleared then.
		if(!m_Is_CanUse)
		{
			return null;
		}

		m_Is_CanUse = false;

		m_Func = func;

		StartPath( Start, End );

		//运算结果
		return m_PathPointS;
	}

	/// <summary>
	/// 开始寻路
	/// </summary>
	/// <param name="Start"></param>
	/// <param name="End"></param>
	public void StartPath( Vector3 Start, Vector3 End ) {
		NavMeshPath tPath = new NavMeshPath();

		// First attempt uses the exact endpoints, with 65535 passed as the area mask.
		bool tIsTrue = NavMesh.CalculatePath(Start, End, 65535, tPath);
		if (!tIsTrue)
		{
			NavMeshHit tHit;
			// On failure, End is moved to the nearest NavMesh point within 5 units; if that still
			// fails, Start is moved the same way.
			if (NavMesh.SamplePosition(End, out tHit, 5f, 65535))
			{
				tIsTrue = NavMesh.CalculatePath(Start, tHit.position, 65535, tPath);
				NavMeshHit tHit2;
				if (!tIsTrue && NavMesh.SamplePosition(Start, out tHit2, 5f, 65535))
				{
					tIsTrue = NavMesh.CalculatePath(tHit2.position, tHit.position, 65535, tPath);
				}
			}
		}
		// Corners are stored whether or not any attempt succeeded.
		m_PathPointS = tPath.corners;
		if (m_Func != null)
        {
            m_Func(m_PathPointS);
        }
		// The flag comes back only after the callback has returned.
		m_Is_CanUse = true;
	}

	/// <summary>
	/// 检查是否能用
	/// </summary>
	/// <returns></returns>
	public bool IsCanFind() {
		return m_Is_CanUse;
	}

	/// <summary>
	/// 获取NAV是否能Check
	/// </summary>
	/// <returns></returns>
	public static bool GetNavPathUsable() {
		// Usability depends only on an active object named NavMeshObj existing in the scene.
		GameObject sTarget = GameObject.Find ( "NavMeshObj" );
		if(sTarget==null)
		{
			return false;
		}
		return true;
	}
}
