/*
 * Shop menu whose three buttons each play "Out", start loading scene 4, record the chosen tab in
 * the static typeBuy and save pots. Being static, typeBuy outlives the scene change.
 */
using UnityEngine;
using System.Collections;

public class PnShop : MonoBehaviour {
	private Animator animPnShop;
	public static TypeBuy typeBuy;
	private SoundManager soundManager;
	public LoadAndSave loadAndSave;
	void Start () {
		soundManager = GameObject.FindGameObjectWithTag( "SoundManager" ).GetComponent<SoundManager>();
		animPnShop = gameObject.GetComponent<Animator>();
	}

	public void Pot() {
		soundManager.Click();
		animPnShop.Play( "Out" );
		// The coroutine runs only to its first yield here, so typeBuy is set before the new scene
		// can activate.
		StartCoroutine( LoadSynSence( 4 ) );
		typeBuy = TypeBuy.Pot;
		loadAndSave.SavePot();
	}

	public void Seeds() {
		soundManager.Click();
		animPnShop.Play( "Out" );
		StartCoroutine( LoadSynSence( 4 ) );
		typeBuy = TypeBuy.Seeds;
		loadAndSave.SavePot();
	}

	public void Dog() {
		soundManager.Click();
		animPnShop.Play( "Out" );
		StartCoroutine( LoadSynSence( 4 ) );
		typeBuy = TypeBuy.Dog;
		loadAndSave.SavePot();
	}

	private IEnumerator LoadSynSence( int sence ) {
		AsyncOperation async = Application.LoadLevelAsync( sence );
		// Activation is held back for half a second so the Out animation can play, and then the
		// canvas is re-enabled through the shared delegate.
		async.allowSceneActivation = false;
		yield return new WaitForSeconds( 0.5f );
		async.allowSceneActivation = true;
		ManagerDelegate.disableCanvas( true );
	}
}
