/*
 * Controller for the shop scene. On start it opens the panel selected by PnShop.typeBuy and shows
 * the coin and diamond balances. For the dog shop it also replaces each owned dog's purchase
 * buttons with its get button. BuyPot calls MinusCoin and MinusDiamond so the counters show the
 * balance ManagerBuy returns after deducting. Escape hands off to MyAdvertisement.ExitGame when
 * that reports true, and otherwise opens the exit panel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SellController : MonoBehaviour {
	public GameObject pnExitGame;
	public GameObject[] pnBuy;
	private ManagerBuy managerBuy;
	public Text txtCoin;
	public Text txtDiamond;
	public GameObject[] btnCoin;
	public GameObject[] btnDiamond;
	public GameObject[] btnGet;
	// Use this for initialization
	void Start () {
		// The enum value is used as an index, so pnBuy must be ordered like TypeBuy.
		pnBuy[(int)PnShop.typeBuy].SetActive (true);

		managerBuy = ManagerBuy.Instance;
		txtCoin.text = managerBuy.GetCoin () + "";
		txtDiamond.text = managerBuy.GetDiamond () + "";

		if (PnShop.typeBuy == TypeBuy.Dog) {
			for (int i=0; i<4; i++) {
				// A dog counts as owned when its stored purchase count is non-zero.
				if (managerBuy.GetBuy (TypeBuy.Dog, i) != 0) {
					btnGet [i].SetActive (true);
					// Slots whose coin button is unassigned skip hiding both purchase buttons and
					// only show the get button.
					if(btnCoin[i]!=null)
					{
						btnCoin[i].SetActive (false);
						btnDiamond[i].SetActive (false);
					}
				}
			}
		}
	}
	void Update()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if(MyAdvertisement.isAd()){
				MyAdvertisement.ExitGame();
			}
			else{
				pnExitGame.SetActive(true);
			}
		}
	
	}
	public void DisableBuyDog(int typeDog)
	{
		if (btnCoin [typeDog] != null) {
			btnCoin [typeDog].SetActive (false);
			btnDiamond [typeDog].SetActive (false);
		}
		btnGet [typeDog].SetActive (true);
	}
	public void MinusCoin(int minus)
	{
		// Displays whatever DecreaseCoin returns, which is -1 when the cost exceeded the balance;
		// BuyPot compares the price before calling.
		txtCoin.text = managerBuy.DecreaseCoin (minus)+"";
	}
	public void MinusDiamond(int minus)
	{
		txtDiamond.text = managerBuy.DecreaseDiamond (minus)+"";
	}
	public void Close()
	{
		GameObject.FindGameObjectWithTag ("SoundManager").GetComponent<SoundManager> ().Click ();
		Application.LoadLevel (2);
	}

	IEnumerator LoadSynSence(int sence)
	{
		AsyncOperation async = Application.LoadLevelAsync (sence);
		async.allowSceneActivation = false;
		yield return new WaitForSeconds (0.3f);
		async.allowSceneActivation = true;
	}
}
