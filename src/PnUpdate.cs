/*
 * Pot upgrade panel. Start registers SetPotCurrent in ManagerDelegate, and Pot calls it with its
 * level when clicked. The panel then shows the current and next sprites and the prices for that
 * level. A purchase deducts the price, updates the game balance text and passes the next sprites
 * to ManagerDelegate.changePot, which Pot answers by raising its own level.
 */
using UnityEngine;
using UnityEngine.UI;

public class PnUpdate : MonoBehaviour {
	public Sprite[] potFronts, potBehinds;
	/// <summary>
	/// Entry i is the price to go from level i to i + 1, so both arrays need at least
	/// potFronts.Length - 1 entries.
	/// </summary>
	public int[] coinUpdate, diamondUpdate;
	public GameObject pnFade;
	private Animator animPnUpdate;
	private ManagerBuy managerBuy;
	public Text txtCoinGame, txtDiamondGame, txtCoinPn, txtDiamondPn;
	private int potCurrent;
	public Image iCurrentFront, iCurrentBehind, iUpdateFront, iUpdateBehind;
	private SoundManager soundManager;
	void Start () {
		managerBuy = ManagerBuy.Instance;
		animPnUpdate = gameObject.GetComponent<Animator>();
		ManagerDelegate.setPotCurrent = SetPotCurrent;
		soundManager = GameObject.FindGameObjectWithTag( "SoundManager" ).GetComponent<SoundManager>();
	}

	public void BuyByCoin() {
		soundManager.Click();
		// The balance must exceed the price strictly. For example, with 3 pot sprites and
		// potCurrent 1, coinUpdate[1] is charged and the sprites at index 2 go to the pot. At the
		// top level the first test fails and nothing happens.
		if ( potCurrent + 1 < potFronts.Length && managerBuy.GetCoin() > coinUpdate[potCurrent]) {
			txtCoinGame.text = managerBuy.DecreaseCoin( coinUpdate[potCurrent] ) + "";
			animPnUpdate.Play( "Out" );
			pnFade.SetActive( false );
			ManagerDelegate.changePot( potFronts[potCurrent + 1], potBehinds[potCurrent + 1] );
			ManagerDelegate.disableCanvas( true );
		}
	}

	public void BuyByDiamond() {
		soundManager.Click();
		// Same rules as BuyByCoin, using the diamond balance and diamondUpdate prices.
		if ( potCurrent + 1 < potFronts.Length && managerBuy.GetDiamond() > diamondUpdate[potCurrent]) {
			txtDiamondGame.text = managerBuy.DecreaseDiamond( diamondUpdate[potCurrent] ) + "";
			animPnUpdate.Play( "Out" );
			pnFade.SetActive( false );
			ManagerDelegate.changePot( potFronts[potCurrent + 1], potBehinds[potCurrent + 1] );
			ManagerDelegate.disableCanvas( true );
		}
	}

	public void Close() {
		soundManager.Click();
		animPnUpdate.Play( "Out" );
		pnFade.SetActive( false );
		ManagerDelegate.disableCanvas( true );
	}

	/// <summary>
	/// The top pot level has no entry potCurrent + 1, so only the current pot is shown and it can't
	/// be bought.
	/// </summary>
	public void SetPotCurrent( int _potCurrent ) {
		potCurrent = _potCurrent;
		iCurrentFront.sprite = potFronts[potCurrent];
		iCurrentBehind.sprite = potBehinds[potCurrent];
		if ( potCurrent + 1 == potFronts.Length ) {
			return;
		}
		iUpdateFront.sprite = potFronts[potCurrent + 1];
		iUpdateBehind.sprite = potBehinds[potCurrent + 1];
		txtCoinPn.text = coinUpdate[potCurrent] + "";
		txtDiamondPn.text = diamondUpdate[potCurrent] + "";
	}
}
