/*
 * Waits four seconds, releases typeOperation and hides itself, then pays 3 coins and 4 experience.
 */
using UnityEngine;
using System.Collections;

public class Shower : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine(DisableGo());
	}
	
	private IEnumerator DisableGo() 
	{
		yield return new WaitForSeconds(4f);
		DogHouseController.typeOperation = TypeOperation.Nothing;
		// The rest of this step still runs after the object is hidden, because nothing yields
		// before the reward.
		gameObject.SetActive(false);
		
		DogHouseController dogHouseController = GameObject.FindGameObjectWithTag("GameController").GetComponent<DogHouseController>();
		dogHouseController.IncreaseCoin(3);
		dogHouseController.IncreasExp(4);
	}
}
