/*
 * Shop purchase handlers called with an item index. Each one plays a click, compares that index's
 * price with the balance held by the ManagerBuy singleton, and on success shows and animates the
 * matching pricePots entry, deducts the price through SellController so the counter text updates,
 * and records the purchase. Pot purchases also append a pot record through the SavePot component
 * on the same object, and dog purchases make the bought dog the active one and show its get
 * button. A shortfall spawns a preGuild notice instead. Start must run first, since it caches the
 * shared references.
 */
using UnityEngine;

public class BuyPot : MonoBehaviour {
	public GameObject[] pricePots;

	/// <summary>
	/// Both arrays are indexed like pricePots. prices is used for coin purchases and for diamond
	/// purchases of non-dog types, and prices2 only for diamond purchases of dogs.
	/// </summary>
	public int[] prices;
	public int[] prices2;

	public SellController sellController;
	private ManagerBuy managerBuy;
	public TypeBuy typebuy;
	public GameObject  preGuild;
	SoundManager soundManager;
	SavePot savePot;
	// Use this for initialization
	void Start () {
		managerBuy = ManagerBuy.Instance;
		soundManager = GameObject.FindGameObjectWithTag ("SoundManager").GetComponent<SoundManager> ();
		savePot = gameObject.GetComponent<SavePot> ();
	}
	public void PotBuyTypeCoin(int idPot)
	{
		soundManager.Click ();
		// An equal balance is enough: a price of 500 with 500 coins succeeds and leaves 0.
		if (prices [idPot] <= managerBuy.GetCoin ()) {
			pricePots [idPot].SetActive (true);
			pricePots [idPot].GetComponent<Animator> ().Play ("pot");
			sellController.MinusCoin (prices [idPot]);
			managerBuy.SetBuy (typebuy, idPot, 1);
			if (typebuy == TypeBuy.Pot) {
				savePot.AddPot (idPot);
			}
		} else {
			GameObject pre = Instantiate (preGuild);
			pre.transform.parent = transform;
			pre.transform.localScale = new Vector3 (1, 1, 1);
		}
	}
	public void PotBuyTypeDiamond(int idPot)
	{
		soundManager.Click ();
		if (typebuy==TypeBuy.Dog) {
			if (prices2 [idPot] <= managerBuy.GetDiamond ()) {
				pricePots [idPot].SetActive (true);
				pricePots [idPot].GetComponent<Animator> ().Play ("pot");
				sellController.MinusDiamond (prices2 [idPot]);
				managerBuy.SetBuy (typebuy, idPot, 1);
			} else {
				GameObject pre = Instantiate (preGuild);
				pre.transform.parent=transform.parent;
				pre.transform.localScale = new Vector3 (1, 1, 1);
				pre.GetComponent<UnityEngine.UI.Text> ().text = "Not enough diamond. You need collect enough diamond to buy";
			}
		} else {
			if (prices [idPot] <= managerBuy.GetDiamond ()) {
				pricePots [idPot].SetActive (true);
				pricePots [idPot].GetComponent<Animator> ().Play ("pot");
				sellController.MinusDiamond (prices [idPot]);
				managerBuy.SetBuy (typebuy, idPot, 1);
				if (typebuy == TypeBuy.Pot) {
					savePot.AddPot (idPot);
				} 
			} else {
				GameObject pre = Instantiate (preGuild);
				pre.transform.parent=transform.parent;
				pre.transform.localScale = new Vector3 (1, 1, 1);
				pre.GetComponent<UnityEngine.UI.Text> ().text = "Not enough diamond. You need collect enough diamond to buy";
			}
		}
	}
	public void PotBuyDogCoin(int idDog)
	{
		soundManager.Click ();
		if (prices [idDog] <= managerBuy.GetCoin ()) {
			pricePots [idDog].SetActive (true);
			pricePots [idDog].GetComponent<Animator> ().Play ("pot");
			sellController.MinusCoin (prices [idDog]);
			managerBuy.SetDogPlay ((TypeDog)idDog, 2);
			sellController.DisableBuyDog (idDog);
			SetDog (idDog);
		} else {
			GameObject pre = Instantiate (preGuild);
			pre.transform.parent = transform;
			pre.transform.localScale = new Vector3 (1, 1, 1);
		}
	}
	public void PotBuyDogDiamond(int idDog)
	{
		soundManager.Click ();
		if (prices2 [idDog] <= managerBuy.GetDiamond ()) {
			pricePots [idDog].SetActive (true);
			pricePots [idDog].GetComponent<Animator> ().Play ("pot");
			sellController.MinusDiamond (prices2 [idDog]);
			managerBuy.SetDogPlay ((TypeDog)idDog, 2);
			sellController.DisableBuyDog (idDog);
			SetDog (idDog);
		} else {
			GameObject pre = Instantiate (preGuild);
			pre.transform.parent=transform.parent;
			pre.transform.localScale = new Vector3 (1, 1, 1);
			pre.GetComponent<UnityEngine.UI.Text> ().text = "Not enough diamond. You need collect enough diamond to buy";
		}
	}
	/// <summary>
	/// Dog states are stored per index, and 2 marks the dog in play. Every index from 0 to 3 that
	/// holds 2 is demoted to 1 before the chosen index is set to 2.
	/// </summary>
	public void SetDog(int typeDog)
	{
		for(int i=0;i<4;i++)
		{
			if (managerBuy.GetDogPlay ((TypeDog)i) == 2) {
				managerBuy.SetDogPlay ((TypeDog)i, 1);
			}
		}
		managerBuy.SetDogPlay ((TypeDog)typeDog, 2);
	}

}
