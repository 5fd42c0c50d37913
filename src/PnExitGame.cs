/*
 * Confirm-to-quit panel: Yes saves pots when a LoadAndSave is linked, plays "Out" and quits 0.8
 * seconds later; No only plays "Out".
 */
using UnityEngine;
using System.Collections;

public class PnExitGame : MonoBehaviour {
	private SoundManager soundManager;
	public LoadAndSave loadAndSave;
	private bool isYes;
	void Start () {
		soundManager = GameObject.FindGameObjectWithTag( "SoundManager" ).GetComponent<SoundManager>();
	}

	public void Yes() {
		if ( loadAndSave != null ) {
			loadAndSave.SavePot();
		}
		soundManager.Click();
		gameObject.GetComponent<Animator>().Play( "Out" );
		isYes = true;
		StartCoroutine( QuitGame() );
	}

	public void No() {
		soundManager.Click();
		gameObject.GetComponent<Animator>().Play( "Out" );
		isYes = false;
	}

	public void DisableGo() {
		// Deactivating the object would stop the QuitGame coroutine, so the panel is hidden only
		// after No.
		if ( !isYes ) {
			gameObject.SetActive( false );
		}
	}
	
	IEnumerator QuitGame() {
		yield return new WaitForSeconds( 0.8f );
		Application.Quit();
	}
}
