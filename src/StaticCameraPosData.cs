/*
 * Holds one camera position and Euler rotation, copied component by component in the constructor.
 */
using UnityEngine;

//相机序列需要的数据信息
public class StaticCameraPosData{
	public Vector3 Position;
	public Vector3 EurlAngles;
	
	public StaticCameraPosData( Vector3 _Postion, Vector3 _EurlAngles )
	{
		Position = new Vector3(_Postion.x, _Postion.y,_Postion.z);
		EurlAngles = new Vector3(_EurlAngles.x, _EurlAngles.y,_EurlAngles.z);
	}
}
