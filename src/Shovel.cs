/*
 * Hides itself, then calls ResetPot on its parent's Pot component.
 */
using UnityEngine;

public class Shovel : MonoBehaviour {

	public void TriggerGO () {
		gameObject.SetActive (false);
		transform.parent.GetComponent<Pot> ().ResetPot ();
	}
}
