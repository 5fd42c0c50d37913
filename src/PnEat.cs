/*
 * Handles the food panel's buttons. Bone is priced in coins, and the other three are priced in
 * diamonds. On a successful buy it shows the tray and spawns foods[0] to foods[3] on it. It sends
 * the dog walking there and stores the reward, which Dog.TimeEat pays after eating. Then it closes
 * the panel and charges the price. Rewards run from 2 coins and 3 experience for Bone up to 5
 * coins and 15 experience for CakeBones.
 */
using UnityEngine;

public class PnEat : MonoBehaviour {
	
	public GameObject[] foods;
	public Transform tranTray;
	
	private Dog dog;
	
	public DogHouseController dogHouseController;
	
	private ManagerBuy managerBuy;
	
	private SoundManager soundManager;
	
	// Use this for initialization
	void Start () 
	{
		dog = GameObject.FindGameObjectWithTag("Player").GetComponent<Dog>();
		managerBuy = ManagerBuy.Instance;
		soundManager = GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>();
	}
	
	public void Bone(int coin) 
	{
		soundManager.Click();
		if (coin <= managerBuy.GetCoin()) 
		{
			PnItem.isTouchBtn = true;
			// The tray's first child is shown before the food is placed at the tray position.
			tranTray.GetChild(0).gameObject.SetActive(true);
			Instantiate(foods[0],tranTray.position,Quaternion.identity);
			dog.Walk();
			// The reward is only stored here and is paid after the three-second eating pause.
			dog.SetCoinVsExpAdd(2,3);
			transform.parent.GetComponent<Animator>().Play("Out");
			dogHouseController.MinusCoin(coin);
		} 
		else 
		{
			dogHouseController.NotEnoundMoney(true);
		}
	
	}
	
	public void Bones(int diamond) 
	{
		soundManager.Click();
		// The diamond buttons check and charge diamonds, and their shortage notice is the diamond
		// one.
		if (diamond <= managerBuy.GetDiamond()) 
		{
			PnItem.isTouchBtn = true;
			tranTray.GetChild(0).gameObject.SetActive(true);
			Instantiate(foods[1],tranTray.position,Quaternion.identity);
			dog.Walk();
			dog.SetCoinVsExpAdd(5,5);
			transform.parent.GetComponent<Animator>().Play("Out");
			dogHouseController.MinusDiamond(diamond);
		} 
		else 
		{
			dogHouseController.NotEnoundMoney(false);
		}
	}
	
	public void Cake(int diamond) 
	{
		soundManager.Click();
		if (diamond <= managerBuy.GetDiamond()) 
		{
			PnItem.isTouchBtn = true;
			tranTray.GetChild(0).gameObject.SetActive(true);
			Instantiate(foods[2],tranTray.position,Quaternion.identity);
			dog.Walk();
			dog.SetCoinVsExpAdd(5,10);
			transform.parent.GetComponent<Animator>().Play("Out");
			dogHouseController.MinusDiamond(diamond);
		} 
		else 
		{
			dogHouseController.NotEnoundMoney(false);
		}
	}
	
	public void CakeBones(int diamond) 
	{
		soundManager.Click();
		if (diamond <= managerBuy.GetDiamond()) 
		{
			PnItem.isTouchBtn = true;
			tranTray.GetChild(0).gameObject.SetActive(true);
			Instantiate(foods[3],tranTray.position,Quaternion.identity);
			dog.Walk();
			dog.SetCoinVsExpAdd(5,15);
			transform.parent.GetComponent<Animator>().Play("Out");
			dogHouseController.MinusDiamond(diamond);
		} 
		else 
		{
			dogHouseController.NotEnoundMoney(false);
		}
	}
}
