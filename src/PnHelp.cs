/*
 * Helper panel that toggles between shown and hidden, and lets the player arm one of three
 * helpers. helpTouch holds the armed index, or -1 when none is armed. Pot reads it on a click and
 * calls ResetTourch to spend one item and disarm.
 */
using UnityEngine;
using UnityEngine.UI;

public class PnHelp : MonoBehaviour {
	public Text txtFertilizer, txtFertilizerVIP;
	public GameObject[] btnHelper;
	public int helpTouch = -1;
	public Button btnClose;
	private Animator animClose;
	private Animator animPnHelp;
	private bool isAppear;
	/// <summary>
	/// Static, so every PnHelp instance shares the one button that carries the Outline highlight.
	/// </summary>
	private static GameObject btnTouched;
	private SoundManager soundManager;
	private ManagerBuy managerBuy;
	void Start () {
		isAppear = true;
		animPnHelp = gameObject.GetComponent<Animator>();
		animClose = btnClose.GetComponent<Animator>();
		soundManager = GameObject.FindGameObjectWithTag( "SoundManager" ).GetComponent<SoundManager>();
		managerBuy = ManagerBuy.Instance;
		txtFertilizer.text = "x" + managerBuy.GetFertilizer();
		txtFertilizerVIP.text = "x" + managerBuy.GetFertilizerVIP();
	}
	
	public void Close() {
		soundManager.Click();
		if ( isAppear ) {
			isAppear = false;
			animPnHelp.Play( "DisAppear" );
			animClose.Play( "Appear" );
		} else {
			isAppear = true;
			animPnHelp.Play( "Appear" );
			animClose.Play( "DisAppear" );
		}
	}

	public void Helper( int idHelp ) {
		soundManager.Click();
		// The two fertilizer helpers need stock above zero; helper 2 has no stock check.
		if ( ( idHelp == 0 && managerBuy.GetFertilizer() > 0 ) || ( idHelp == 1 && managerBuy.GetFertilizerVIP() > 0 ) || idHelp == 2 ) {
			if ( helpTouch != idHelp ) {
				helpTouch = idHelp;
				// The new outline is added before the old one is destroyed, and pressing the armed
				// button again clears the selection.
				Outline outLine = btnHelper[idHelp].AddComponent<Outline>();
				outLine.effectDistance = new Vector2( 1.8f, -1.8f );
				if ( btnTouched != null ) {
					Destroy( btnTouched.GetComponent<Outline>() );
				}
				btnTouched = btnHelper[idHelp];
			} else {
				helpTouch = -1;
				btnTouched = null;
				Destroy( btnHelper[idHelp].GetComponent<Outline>() );
			}
		}
	}

	public void ResetTourch() {
		Destroy( btnTouched.GetComponent<Outline>() );
		btnTouched = null;
		// Only helpers 0 and 1 use up stock, and each label shows the value the setter returns
		// after subtracting one.
		switch ( helpTouch ) {
		case 0:
			txtFertilizer.text = "x" + managerBuy.SetUpFertilizer( -1 );
			break;
		case 1:
			txtFertilizerVIP.text = "x" + managerBuy.SetUpFertilizerVIP( -1 );
			break;
		}
		helpTouch = -1;
	}
}
