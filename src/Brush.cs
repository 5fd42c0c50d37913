using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Brush : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine (Comb(7));
	}
	
	/// <summary>
	/// Start passes a wait of 7 seconds and the path tween runs 20, so the brush is hidden before
	/// the path ends.
	/// </summary>
	private IEnumerator Comb(float waitTime) {
		iTween.MoveTo(gameObject,iTween.Hash("path",iTweenPath.GetPath("PathLight"),"time",20));
		yield return new WaitForSeconds(waitTime);
		
		// Clearing the operation here lets the next action button be used once brushing pays out 3
		// coins and 4 experience.
		DogHouseController.typeOperation = TypeOperation.Nothing;
		DogHouseController dogHouseController = GameObject.FindGameObjectWithTag("GameController").GetComponent<DogHouseController>();
		dogHouseController.IncreaseCoin(3);
		dogHouseController.IncreasExp(4);
		gameObject.SetActive(false);
	}
}
