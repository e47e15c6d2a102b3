/*
 * Rotates the sibling sprite "Sprite (27top)" to 30 degrees on Z when clicked while the attached
 * popup list has an open child; MapReset turns it back to 0.
 */
using UnityEngine;

public class MainMap : MonoBehaviour {
	private Transform tf;
	private UIMyPopupList poplist;
	void Awake () {
		tf = this.transform.parent.FindChild("Sprite (27top)");
		poplist = GetComponent<UIMyPopupList>();
	}
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick () {
		if (poplist != null && poplist.mChild != null) {
            tf.eulerAngles = new Vector3(0, 0, 30);
		}
	}
	
    void MapReset()
    {
        tf.eulerAngles = new Vector3(0, 0, 0);
    }
}
