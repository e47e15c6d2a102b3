using UnityEngine;

public class LoadBroad : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		// Hands this instance to the load manager when it starts.
		LoadManager.Get ().m_loadBroad = this;
	}
}
