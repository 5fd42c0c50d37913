/*
 * New-pot purchase panel. The price grows with the level: (levelCurrent + 1) × 199 coins or × 3
 * diamonds, so level 2 costs 597 coins or 9 diamonds. A purchase deducts the balance, closes the
 * panel, re-enables the canvas and has LoadAndSave add a pot. Too little balance shows a message
 * instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class pnBuyPot : MonoBehaviour {
	private Animator animPnShop;
	public GameObject pnFade;
	private Animator animPnBuyPot;
	private ManagerBuy managerBuy;
	public Button btnCoin, btnDiamond;
	public Text txtCoinGame, txtDiamondGame, txtCoinBuy, txtDiamondBuy, txtQuestion, txtCantBuy;
	private SoundManager soundManager;
	public LoadAndSave loadAndSave;
	void Start () {
		managerBuy = ManagerBuy.Instance;
		animPnBuyPot = gameObject.GetComponent<Animator>();
		// The price labels are set only here, so they reflect the level when the panel starts.
		txtCoinBuy.text = (( CanvasController.levelCurrent + 1 ) * 199) + "";
		txtDiamondBuy.text = (( CanvasController.levelCurrent + 1 ) * 3) + "";
		soundManager = GameObject.FindGameObjectWithTag( "SoundManager" ).GetComponent<SoundManager>();
	}

	public void BuyByCoin() {
		soundManager.Click();
		// A balance equal to the price is enough. The same formula is repeated on the next line and
		// in Start, so all three must change together.
		if (( CanvasController.levelCurrent + 1 ) * 199 <= managerBuy.GetCoin() ) {
			txtCoinGame.text = managerBuy.DecreaseCoin( ( CanvasController.levelCurrent + 1 ) * 199 ) + "";
			animPnBuyPot.Play( "Out" );
			pnFade.SetActive( false );
			ManagerDelegate.disableCanvas( true );
			loadAndSave.AddPot();
		} else {
			txtCantBuy.gameObject.SetActive( true );
			txtCantBuy.text = "You need collect enoungh coin to buy new pot";
		}
	}

	public void BuyByDiamond() {
		soundManager.Click();
		// Diamonds follow the same rule as coins: a balance equal to the price is enough, and the
		// formula is repeated below and in Start.
		if (( CanvasController.levelCurrent + 1 ) * 3 <= managerBuy.GetDiamond() ) {
			txtDiamondGame.text = managerBuy.DecreaseDiamond( ( CanvasController.levelCurrent + 1 ) * 3 ) + "";
			animPnBuyPot.Play( "Out" );
			pnFade.SetActive( false );
			ManagerDelegate.disableCanvas( true );
			loadAndSave.AddPot();
		} else {
			txtCantBuy.gameObject.SetActive( true );
			txtCantBuy.text = "You need collect enoungh diamond to buy new pot";
		}
	}

	/// <summary>
	/// Closes without buying and re-enables the canvas that the popup disabled.
	/// </summary>
	public void Close() {
		soundManager.Click();
		animPnBuyPot.Play( "Out" );
		pnFade.SetActive( false );
		ManagerDelegate.disableCanvas( true );
	}
}
