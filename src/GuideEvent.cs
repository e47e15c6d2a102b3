/*
 * Holds the settings of one guide step as public fields (positions, scales, text strings, flags
 * and sizes) that other code reads and writes directly. Clear returns most fields to the values
 * their initializers give, so one instance can be reused between steps. GuideCell declares no
 * members.
 */
using UnityEngine;
public class GuideSets
{
	public int m_iGroup;
	public int m_iIndex=1;
	public Vector3 m_Pos=Vector3.zero;
	public bool m_bisRay;
	
	public bool m_bisForbid=true;
	
	public bool m_bisForbid1=false;
	
	public bool m_bisOnce=true;
	public int m_iDir=2;
	public Vector3 m_KuangPos=Vector3.zero;
	/// <summary>
	/// Scale fields here and below start at (100,100,1), with z kept at 1 rather than 0, and Clear
	/// restores the same value.
	/// </summary>
	public Vector3 m_KuangScale = new Vector3(100,100,1);
	
	public string m_sContent=string.Empty;
	public Vector3 m_ContentPos=Vector3.zero;
	
	public string m_sTishi1=string.Empty;
	public string m_sTishi2=string.Empty;
	public Vector3 m_TiShi1Pos=Vector3.zero;
	public Vector3 m_TiShi2Pos=Vector3.zero;
	
	public Vector3 m_ShanLiang1Pos=Vector3.zero;
	public Vector3 m_ShanLiang1Scale = new Vector3(100,100,1);
	
	public Vector3 m_ShanLiang2Pos=Vector3.zero;
	public Vector3 m_ShanLiang2Scale = new Vector3(100,100,1);
	
	public Vector3 m_ShanLiang3Pos=Vector3.zero;
	public Vector3 m_ShanLiang3Scale = new Vector3(100,100,1);
	
	public Vector3 m_ShanLiang4Pos=Vector3.zero;
	public Vector3 m_ShanLiang4Scale = new Vector3(100,100,1);
	
	public bool m_bIsShanlian1=false;
	public bool m_bIsShanlian2=false;
	public bool m_bIsShanlian3=false;
	public bool m_bIsShanlian4=false;
	
	/// <summary>
	/// Clear does not touch this reference, so a reused instance keeps whatever object was last
	/// assigned.
	/// </summary>
	public GameObject m_gameObjStick;
	public bool m_bIsDisposeEvent=true;
	
	public int m_iCurKuangSize=2;
	public int m_iCurShouSize=2;
	
	public Vector3 m_delta=Vector3.zero;
	/// <summary>
	/// Starts at (120,120,0). Clear resets neither this nor m_delta, so both keep their last values
	/// across reuse.
	/// </summary>
	public Vector3 m_Quandelta=new Vector3(120,120,0);
	
	
	/// <summary>
	/// Restores every field except m_gameObjStick, m_delta and m_Quandelta to its initializer
	/// value. Vector3 fields that start at (100,100,1) are reset to that value, not to zero.
	/// </summary>
	public void Clear()
	{
		m_iGroup=0;
		m_iIndex=1;
		m_Pos=Vector3.zero;
		m_bisRay=false;
		m_bisForbid = true;
		m_bisForbid1 = false;
		m_bisOnce=true;
		m_iDir=2;
		m_KuangPos=Vector3.zero;
		m_KuangScale = new Vector3(100,100,1);
		m_sContent=string.Empty;
		m_ContentPos=Vector3.zero;
		m_sTishi1=string.Empty;
		m_sTishi2=string.Empty;
		m_TiShi1Pos=Vector3.zero;
		m_TiShi2Pos=Vector3.zero;
		m_ShanLiang1Pos=Vector3.zero;
		m_ShanLiang1Scale = new Vector3(100,100,1);
		m_ShanLiang2Pos=Vector3.zero;
		m_ShanLiang2Scale = new Vector3(100,100,1);
		m_ShanLiang3Pos=Vector3.zero;
		m_ShanLiang3Scale = new Vector3(100,100,1);
		m_ShanLiang4Pos=Vector3.zero;
		m_ShanLiang4Scale = new Vector3(100,100,1);
		m_bIsShanlian1=false;
		m_bIsShanlian2=false;
		m_bIsShanlian3=false;
		m_bIsShanlian4=false;
		m_bIsDisposeEvent=true;
		m_iCurKuangSize=2;
		m_iCurShouSize=2;
	}
}

public class GuideCell
{	
}
