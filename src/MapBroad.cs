using UnityEngine;

public class MapBroad : MonoBehaviour {
	
	#region member
	private	MapData mmstData;
	#endregion
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Only stores the data; nothing in this class reads it back.
	/// </summary>
	public	void	Init(MapData mstData)
	{		
		mmstData = mstData;
	}
}
