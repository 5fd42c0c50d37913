/*
 * Clicking plays the pot's Update animation, calls UpdatePopup on the CanvasController and resets
 * the operation index of the grandparent's Pot.
 */
using UnityEngine;

public class UpdatePot : MonoBehaviour {
	public Animator animPot;
	void OnMouseDown()
	{
		animPot.Play ("Update");
		GameObject.FindGameObjectWithTag ("GameController").GetComponent<CanvasController> ().UpdatePopup ();
		transform.parent.parent.GetComponent<Pot> ().ResetIndexOperation ();
	}
}
