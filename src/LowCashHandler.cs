/*
 * Hides its own object two seconds after each time it is enabled.
 */
using UnityEngine;

public class LowCashHandler : MonoBehaviour {

	void OnEnable () {
		Invoke ("Disable", 2);
	}

	void Disable (){

		gameObject.SetActive (false);
	}
}
