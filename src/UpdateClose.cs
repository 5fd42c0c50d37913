/*
 * Clicking plays the Close state on the assigned pot Animator.
 */
using UnityEngine;

public class UpdateClose : MonoBehaviour {
	public Animator animPot;

	void OnMouseDown()
	{
		animPot.Play ("Close");
	}
}
