/*
 * Keeps the GameObject carrying this component alive across scene loads, starting from its Start
 * call.
 */
using UnityEngine;

public class DontDistroyObj : MonoBehaviour {

	void Start () {
        DontDestroyOnLoad(this.gameObject);
	}
}
