/*
 * Hides the GameObject it sits on whenever TriggerGO is invoked.
 */
using UnityEngine;

public class DiableGo : MonoBehaviour {

	public void TriggerGO () {
		gameObject.SetActive (false);
	}

}
