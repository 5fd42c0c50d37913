/*
 * Drives the item panel through calls, from its animation for example. pnItems is indexed by the
 * TypePlay value, so its order must match that enum. If the panel closes with isTouchBtn still
 * false, nothing was bought and typeOperation is released.
 */
using UnityEngine;

public class PnItem : MonoBehaviour {

	private TypePlay typePlay;
	
	public GameObject[] pnItems;
	
	public static bool isTouchBtn;
	
	public void SetTypePlay(TypePlay typePlay) 
	{
		this.typePlay = typePlay;
	}
	
	public void TriggerAppearStart() 
	{
		pnItems[(int)typePlay].SetActive(true);
		// Cleared on every opening, so a purchase from an earlier opening cannot carry over.
		isTouchBtn = false;
	}
	
	public void TriggerAppearEnd() 
	{
		pnItems[(int)typePlay].GetComponent<Animator>().Play("Bounce");
	}
	
	public void Close() 
	{
		gameObject.GetComponent<Animator>().Play("Out");
	}
	
	public void TriggerOut() 
	{
		pnItems[(int)typePlay].SetActive(false);
		if (!isTouchBtn) 
		{
			DogHouseController.typeOperation = TypeOperation.Nothing;
		}
	}
}
