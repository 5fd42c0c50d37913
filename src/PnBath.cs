/*
 * Handles the bath panel's four buy buttons, each priced in coins. If the balance covers the
 * price, it moves the dog to the sing spot through Dog.Bath. It spawns the item, with the brush
 * placed at the dog, plays the parent panel's Out animation and charges the coins. Otherwise it
 * shows the coin shortage notice.
 */
using UnityEngine;

public class PnBath : MonoBehaviour {
	
	public GameObject brush;
	public GameObject shower;
	public GameObject soap;
	public GameObject towel;
	
	private Dog dog;
	
	public DogHouseController dogHouseController;
	
	private ManagerBuy managerBuy;
	
	private SoundManager soundManager;
	
	// Use this for initialization
	void Start () {
		dog = GameObject.FindGameObjectWithTag("Player").GetComponent<Dog>();
		managerBuy = ManagerBuy.Instance;
		soundManager = GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>();
	}
	
	public void BtnBrush(int coin) 
	{
		soundManager.Click();
		// The price may equal the whole balance, for example 5 against 5.
		if (coin <= managerBuy.GetCoin())
		{
			// Setting this keeps PnItem.TriggerOut from clearing typeOperation. The spawned item
			// clears it when its action ends.
			PnItem.isTouchBtn = true;
			dog.Bath();
			Instantiate(brush,dog.transform.position,Quaternion.identity);
			transform.parent.GetComponent<Animator>().Play("Out");
			dogHouseController.MinusCoin(coin); 
		} 
		else 
		{
			dogHouseController.NotEnoundMoney(true);
		}
		
	}
	
	public void BtnShower(int coin) 
	{
		soundManager.Click();
		if (coin <= managerBuy.GetCoin()) 
		{
			PnItem.isTouchBtn = true;
			Instantiate(shower);
			dog.Bath();
			transform.parent.GetComponent<Animator>().Play("Out");
			dogHouseController.MinusCoin(coin); 
		} 
		else 
		{
			dogHouseController.NotEnoundMoney(true);
		}
	}
	
	public void BtnSoap(int coin) 
	{
		soundManager.Click();
		if (coin <= managerBuy.GetCoin()) 
		{
			PnItem.isTouchBtn = true;
			Instantiate(soap);
			dog.Bath();
			transform.parent.GetComponent<Animator>().Play("Out");
			dogHouseController.MinusCoin(coin); 
		} 
		else 
		{
			dogHouseController.NotEnoundMoney(true);
		}
	}
	
	public void BtnTowel(int coin) 
	{
		soundManager.Click();
		if (coin <= managerBuy.GetCoin()) 
		{
			Instantiate(towel);
			dog.Bath();
			transform.parent.GetComponent<Animator>().Play("Out");
			dogHouseController.MinusCoin(coin); 
		} 
		else 
		{
			dogHouseController.NotEnoundMoney(true);
		}
	}
}
