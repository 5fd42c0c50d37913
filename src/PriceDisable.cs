/*
 * Hides its own GameObject whenever SetDisable is invoked.
 */
using UnityEngine;

public class PriceDisable : MonoBehaviour {
	public void SetDisable()
	{
		gameObject.SetActive (false);
	}
}
