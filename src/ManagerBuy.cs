/*
 * Lazily created singleton that keeps coin and diamond balances in memory and mirrors each change
 * to PlayerPrefs. It also reads and writes other counters directly in PlayerPrefs: fertilizer
 * stocks, purchase counts keyed by the TypeBuy name plus an index, and a dog state keyed by "Dog"
 * plus the dog's number. Balances are loaded only once, when the instance is created, so later
 * writes to COIN or DIAMOND from elsewhere are not picked up.
 */
using UnityEngine;

public class ManagerBuy {
	private int coin;
	private int diamond;
	private static ManagerBuy instance;

	private ManagerBuy()
	{
		// A first run starts with 2000 coins and 1000 diamonds.
		coin = PlayerPrefs.GetInt ("COIN", 2000);
		diamond = PlayerPrefs.GetInt ("DIAMOND", 1000);
	}

	public static ManagerBuy Instance
	{
		get
		{
			if(instance==null)
			{
				instance = new ManagerBuy();
			}
			return instance;
		}
	}
	public int IncreaseCoin(int coinIncrease)
	{
		coin += coinIncrease;
		PlayerPrefs.SetInt ("COIN", coin);
		return coin;
	}

	/// <summary>
	/// Returns the new balance, or -1 with nothing changed when the cost exceeds it: 300 from 200
	/// gives -1, and 200 from 200 gives 0.
	/// </summary>
	public int DecreaseCoin(int coinDecrease)
	{
		if (coinDecrease <= coin) {
			coin -= coinDecrease;
			PlayerPrefs.SetInt ("COIN", coin);
			return coin;
		} else {
			return -1;
		}
	}

	public int IncreaseDiamond(int diamondIncrease)
	{
		diamond += diamondIncrease;
		PlayerPrefs.SetInt ("DIAMOND", diamond);
		return diamond;
	}

	public int DecreaseDiamond(int diamondDecrease)
	{
		if (diamondDecrease <= diamond) {
			diamond -= diamondDecrease;
			PlayerPrefs.SetInt ("DIAMOND", diamond);
			return diamond;
		} else {
			return -1;
		}
	}

	public int SetUpFertilizer(int numberAdd)
	{
		// An unset stock counts as 4, so a first call with 1 stores 5. A negative numberAdd
		// subtracts, with no lower bound.
		int num = PlayerPrefs.GetInt ("Fertilizer", 4)+numberAdd;
		PlayerPrefs.SetInt ("Fertilizer", num);
		return num;
	}

	public int GetFertilizer()
	{
		return PlayerPrefs.GetInt ("Fertilizer", 4);
	}

	public int SetUpFertilizerVIP(int numberAdd)
	{
		int num = PlayerPrefs.GetInt ("FertilizerVIP", 4)+numberAdd;
		PlayerPrefs.SetInt ("FertilizerVIP", num);
		return num;
	}
	
	public int GetFertilizerVIP()
	{
		return PlayerPrefs.GetInt ("FertilizerVIP", 4);
	}
	public int GetDiamond()
	{
		return diamond;
	}

	public int GetCoin()
	{
		return coin;
	}

	public void SetAwardTree(TypeBuy typeBuy,int indexTypeBuy, int numberAdd)
	{
		// The key is the enum name followed by the index; for example, Seeds with index 3 gives
		// "Seeds3". SetBuy uses the same key and the same add-to-count logic.
		int numBuy = PlayerPrefs.GetInt (typeBuy.ToString()+indexTypeBuy, 0)+numberAdd;
		PlayerPrefs.SetInt (typeBuy.ToString()+indexTypeBuy, numBuy);
	}

	public void SetBuy(TypeBuy typeBuy,int indexTypeBuy, int numberbuy)
	{
		int numBuy = PlayerPrefs.GetInt (typeBuy.ToString()+indexTypeBuy, 0)+numberbuy;
		PlayerPrefs.SetInt (typeBuy.ToString()+indexTypeBuy, numBuy);
	}

	public int GetBuy(TypeBuy typeBuy,int indexTypeBuy)
	{
		return PlayerPrefs.GetInt (typeBuy.ToString()+indexTypeBuy, 0);
	}

	public void SetDogPlay(TypeDog typeDog,int type)
	{
		PlayerPrefs.SetInt ("Dog"+(int)typeDog, type);
	}

	public int GetDogPlay(TypeDog typeDog)
	{
		return PlayerPrefs.GetInt ("Dog"+(int)typeDog, 0);
	}

}
