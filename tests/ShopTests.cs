/*
 * Covers the shop: buying pots, seeds and dogs by coin or diamond, the not-enough notices, a shop
 * pot turning up in the garden, the dog chosen being the only one shown, and ManagerBuy refusing
 * to overspend.
 */
using UnityEngine;
using Xunit;

public class ShopTests : GameTest
{
	[Fact]
	public void TheShopSellsByCoinOrDiamondAndABoughtPotAppearsInTheGarden()
	{
		// With 1050 coins, pot 3 costs 1000 and leaves 50.
		PlayerPrefs.SetInt("COIN", 1050);
		Run("wait 3.5", "click Canvas Buy");
		Assert.Equal("In", State("PnShop"));
		Assert.NotNull(Find("Fade"));
		Run("click Canvas CloseBtBuy");
		Assert.Equal("Out", State("PnShop"));
		Run("click PnShop Pot", "wait 0.5");
		Assert.Equal(4, Host.Scene);
		Run("click PnPots PotBuyTypeCoin 3");
		Assert.Equal("50", Text("TxtCoin"));
		// Price3 plays its pot state and is gone a second later.
		Assert.Equal("pot", State("Price3"));
		Run("wait 1");
		Assert.Null(Find("Price3"));
		// Pot 1 by diamond takes 300 of 1000. Pot 2 by coin fails with the notice.
		Run("click PnPots PotBuyTypeDiamond 1", "click PnPots PotBuyTypeCoin 2");
		Assert.Equal("700", Text("TxtDiamond"));
		Assert.Equal("Not enough coin. You need collect enough coin to buy", Text("Notice(Clone)"));
		Assert.Equal(new[] { 1, 1, 0 }, new[] { PlayerPrefs.GetInt("Pot3"), PlayerPrefs.GetInt("Pot1"), PlayerPrefs.GetInt("Pot2") });
		Run("click Shop Close");
		Assert.Equal(2, Host.Scene);
		// Three starter pots and two bought make five, the fourth showing PotFront3.
		Assert.Equal(5, Count("Pot(Clone)"));
		Assert.Contains("Front sprite=PotFront3", Show("Pot(Clone)#4"));
	}

	[Fact]
	public void AnEmptyPotsShopEntryOpensTheSeeds()
	{
		Run("wait 3.5", "tap Pot(Clone)", "tap ShopEntry(Clone)", "wait 0.5");
		Assert.NotNull(Find("PnSeeds"));
		// The seeds panel is reached from an empty pot's entry, and a coin buy of seed 4 stores 1.
		Run("click PnSeeds PotBuyTypeCoin 4");
		Assert.Equal(1, PlayerPrefs.GetInt("Seeds4"));
	}

	[Fact]
	public void TheDogBoughtOrTakenIsTheOneDogInPlay()
	{
		PlayerPrefs.SetInt("DIAMOND", 15);
		// Fifteen diamonds are too few for dog 2.
		Run("wait 3.5", "click PnShop Dog", "wait 0.5", "click PnDogs PotBuyDogDiamond 2");
		Assert.Equal("Not enough diamond. You need collect enough diamond to buy", Text("Notice(Clone)"));
		// btnCoin[0] is set to null, and the diamond buy of dog 0 still completes: 15 to 5.
		Find("Shop").GetComponent<SellController>().btnCoin[0] = null;
		Run("click PnDogs PotBuyDogDiamond 0");
		Assert.Equal("5", Text("TxtDiamond"));
		Assert.NotNull(Find("BtnGet0"));
		Run("click PnDogs PotBuyDogCoin 3");
		Assert.Equal("500", Text("TxtCoin"));
		Assert.NotNull(Find("BtnGet3"));
		Assert.Null(Find("BtnCoin3"));
		Assert.Equal(new[] { 1, 1, 0, 2 }, new[] { PlayerPrefs.GetInt("Dog0"), PlayerPrefs.GetInt("Dog1"), PlayerPrefs.GetInt("Dog2"), PlayerPrefs.GetInt("Dog3") });
		// Setting dog 0 puts GardenDog1 in the garden and Dog1 in the dog house. The count over
		// the garden dog kinds confirms only one is present.
		Run("click PnDogs SetDog 0", "click Shop Close");
		Assert.NotNull(Find("GardenDog1(Clone)"));
		Assert.Equal(1, Count("GardenDog1(Clone)") + Count("GardenDog2(Clone)") + Count("GardenDog4(Clone)"));
		Run("click Canvas DogHouse", "wait 1");
		Assert.NotNull(Find("Dog1(Clone)"));
		Assert.Null(Find("Dog4(Clone)"));
	}

	[Fact]
	public void SpendingMoreThanTheBalanceIsRefusedAndLeavesItAsItWas()
	{
		// Asking one more than the balance returns -1 and leaves it. Spending exactly 2000 returns
		// 0 and stores 0 under COIN, so the -5 default is not used.
		Assert.Equal(-1, ManagerBuy.Instance.DecreaseCoin(2001));
		Assert.Equal(-1, ManagerBuy.Instance.DecreaseDiamond(1001));
		Assert.Equal(0, ManagerBuy.Instance.DecreaseCoin(2000));
		Assert.Equal(new[] { 0, 1000 }, new[] { ManagerBuy.Instance.GetCoin(), ManagerBuy.Instance.GetDiamond() });
		Assert.Equal(0, PlayerPrefs.GetInt("COIN", -5));
	}

	[Fact]
	public void TheBackKeyInTheShopOpensTheExitPanel()
	{
		Run("wait 3.5", "click PnShop Seeds", "wait 0.5", "key escape");
		Assert.NotNull(Find("PnExitGame"));
	}

	[Fact]
	public void TooLittleMoneyShowsTheNoticeOnEveryOtherKindOfPurchase()
	{
		PlayerPrefs.SetInt("COIN", 5);
		PlayerPrefs.SetInt("DIAMOND", 1);
		Run("wait 3.5", "click PnShop Dog", "wait 0.5", "click PnDogs PotBuyDogCoin 0");
		Assert.Equal("Not enough coin. You need collect enough coin to buy", Text("Notice(Clone)"));
		Run("click Shop Close", "click PnShop Pot", "wait 0.5", "click PnPots PotBuyTypeDiamond 0");
		Assert.Equal("Not enough diamond. You need collect enough diamond to buy", Text("Notice(Clone)"));
		// With 5 coins and 1 diamond, each dog house item purchase (food, toy, bath) fails. The
		// hierarchy text of DogHouse is split on Notice(Clone) to count the three notices.
		Run("click Shop Close", "click Canvas DogHouse", "wait 1", "click DogHouse BtnEat", "click PnEat Bone 10");
		Run("click PnItem Close", "wait 0.4", "click DogHouse BtnPlay", "click PnPlay BtnBaseBall 5");
		Run("click PnItem Close", "wait 0.4", "click DogHouse BtnBath", "click PnBath BtnBrush 10");
		Assert.Equal(3, Show("DogHouse").Split("Notice(Clone)").Length - 1);
		Assert.Equal(new[] { "5", "1" }, new[] { Text("TxtCoin"), Text("TxtDiamond") });
	}
}
