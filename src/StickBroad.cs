using UnityEngine;

/// <summary>
/// Touch-stick overlay. It starts hidden at zero scale and hides itself once the tracked touch or
/// mouse press ends.
/// </summary>
public class StickBroad : MonoBehaviour {
	public int touchid = -1;
	// Use this for initialization
	void Start () 
	{
		StickManager.Get().m_stickBroad = this;
        gameObject.SetActiveRecursively(false);
		transform.localScale = Vector3.zero;
	}
	
	// Update is called once per frame
	void Update () 
	{
	    // Checks for no touches, a mouse release, or the tracked touch index reaching Ended. Any
	    // of these resets the tracking and hides the stick.
	    if( Input.touchCount == 0 || Input.GetMouseButtonUp (0)||(touchid!=-1&&Input.touchCount>touchid&&Input.GetTouch(touchid).phase == TouchPhase.Ended ))
		{
		touchid = -1;
        StickManager.Get().Show(false);
		}
	}
}
