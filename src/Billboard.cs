/*
 * Keeps the object facing the camera by copying the main camera's rotation every frame. Start
 * calls Update once so the object is aligned before its first frame, and nothing happens while
 * there is no main camera.
 */
using UnityEngine;

public class Billboard : MonoBehaviour 
{
    public eBloodLableMoveType m_MoveType;
    public float m_SpeedX = 0f;
    public float m_SpeedY = 0f;
    public Vector3 m_Offset = new Vector3(0f, 0f, 0f);
    public Transform m_Parent;
    public float m_StartY = 0f;
    public float m_MaxSize;

	// Use this for initialization
	void Start () {
        Update();
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (Camera.mainCamera != null)
        {
            this.transform.rotation = Camera.mainCamera.transform.rotation;
        }
	}
}
