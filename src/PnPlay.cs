/*
 * Handles the play panel's diamond-priced buttons. The baseball and basketball buttons spawn their
 * ball and start Dog.Play. The dog runs to the play end, where it pays 4 coins and 3 experience
 * and unlocks. The radio button spawns a Radio and puts the dog to sleep through Dog.Sing. On a
 * successful buy, each button closes the panel and charges diamonds. Otherwise it shows the
 * diamond shortage notice.
 */
using UnityEngine;

public class PnPlay : MonoBehaviour {

	public GameObject baseBall;
	public GameObject basketBall;
	public GameObject radio;
	
	private Dog dog;
	private SoundManager soundManager;
	
	private ManagerBuy managerBuy;
	
	public DogHouseController dogHouseController;
	
	// Use this for initialization
	void Start () {
		managerBuy = ManagerBuy.Instance;
		dog = GameObject.FindGameObjectWithTag("Player").GetComponent<Dog>();
		soundManager = GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>();
	}
	
	public void BtnBaseBall(int diamond) 
	{
		soundManager.Click();
		if (diamond <= managerBuy.GetDiamond()) 
		{
			 // Keeps the lock held after the panel closes, until the dog or the radio releases it.
			 PnItem.isTouchBtn = true;
			 Instantiate(baseBall);
			 dog.Play();
			 transform.parent.GetComponent<Animator>().Play("Out");
			 dogHouseController.MinusDiamond(diamond); 
		} else 
		{
			dogHouseController.NotEnoundMoney(false);
		}
	}
	
	public void BtnBasketBall(int diamond) 
	{
		soundManager.Click();
		if (diamond <= managerBuy.GetDiamond()) 
		{
			 PnItem.isTouchBtn = true;
			 Instantiate(basketBall);
			 dog.Play();
			 transform.parent.GetComponent<Animator>().Play("Out");
			 dogHouseController.MinusDiamond(diamond); 
		} else 
		{
			dogHouseController.NotEnoundMoney(false);
		}
	}
	
	public void BtnRadio(int diamond) 
	{
		soundManager.Click();
		if (diamond <= managerBuy.GetDiamond()) 
		{
			 PnItem.isTouchBtn = true;
			 Instantiate(radio);
			 dog.Sing();
			 transform.parent.GetComponent<Animator>().Play("Out");
			 dogHouseController.MinusDiamond(diamond); 
		} else 
		{
			dogHouseController.NotEnoundMoney(false);
		}
	}
	
}
