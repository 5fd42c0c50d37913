/*
 * Clicking this object's collider plays the "In" animation on the pot-buying panel.
 */
using UnityEngine;

public class PlacePlant : MonoBehaviour {
	public Animator pnBuyPot;
	void OnMouseDown() {
		pnBuyPot.Play( "In" );
	}
}
