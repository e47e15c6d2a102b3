/*
 * Static helpers for distance on the horizontal x–z plane and for applying Euler angles to a
 * transform.
 */
using UnityEngine;

public class MathDefine {

	public static float GetDistance2( Vector3 pos1, Vector3 pos2 )
	{
		// Zeroing y makes height differences irrelevant to the distance.
		Vector3 tmpPos = new Vector3( pos1.x-pos2.x, 0, pos1.z-pos2.z );

		return tmpPos.magnitude;
	}

	/// <summary>
	/// 设置向量
	/// </summary>
	/// <param name="tran">角色</param>
	/// <param name="euler">向量的发现</param>
	public static void SetEnlerAngles( Transform tran, Vector3 euler ) {
			if (tran != null) {
				// A null transform or any NaN component leaves the rotation unchanged.
				if (!float.IsNaN (euler.x) && !float.IsNaN (euler.y) && !float.IsNaN (euler.z)) {
					tran.eulerAngles = euler;
				}
			}
	}
	
}
