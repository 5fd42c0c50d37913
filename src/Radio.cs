/*
 * Silences the background music and the dog's audio for 22 seconds. Then it restores both, sets
 * the dog to Idle and releases typeOperation. It pays 3 coins and 4 experience and destroys
 * itself.
 */
using UnityEngine;
using System.Collections;

public class Radio : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine(DisableGo());
	}
	
	private IEnumerator DisableGo() 
	{
		SoundManager soundManager = GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>();
		AudioSource audioDog = GameObject.FindGameObjectWithTag("Player").GetComponent<AudioSource>();
		soundManager.SoundBg(false);
		audioDog.Pause();
		
		yield return new WaitForSeconds(22f);
		
		soundManager.SoundBg(true);
		audioDog.Play();
		GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>().Play("Idle");
		DogHouseController.typeOperation = TypeOperation.Nothing;
		
		DogHouseController dogHouseController = GameObject.FindGameObjectWithTag("GameController").GetComponent<DogHouseController>();
		dogHouseController.IncreaseCoin(3);
		dogHouseController.IncreasExp(4);
		
		// This runs last, because destroying the object ends the coroutine.
		Destroy(gameObject);
	}
}
