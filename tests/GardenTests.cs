/*
 * Drives the garden through scripted input strings given to Run (waits, taps, clicks, key presses,
 * scene loads), then checks scene numbers, UI texts, fill amounts, object counts and PlayerPrefs.
 * Save writes a prepared garden before loading and Plant puts a kind in a pot, so a test can start
 * mid-game. Restart reloads the game to check what a quit keeps. Most waits land just before or
 * just after a timing under test, so the state can be checked on both sides of it.
 */
using System;
using System.Globalization;
using LitJson;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GardenTests : GameTest
{
	[Fact]
	public void LoadingFillsTheBarOverThreeSecondsThenOpensTheGarden()
	{
		GameObject sound = GameObject.FindGameObjectWithTag("SoundManager");
		Run("wait 1.7");
		// Part way through loading, the bar is compared at one decimal place while scene 0 is
		// still active.
		Assert.Equal(0.5f, Fill("Bar"), 1);
		Assert.Equal(0, Host.Scene);
		// 1.7 + 1.6 = 3.3 seconds passes the three-second load, so scene 2 is active.
		Run("wait 1.6");
		Assert.Equal(2, Host.Scene);
		// Assert.Same checks identity, so the SoundManager must be the same object after the scene
		// change and after a round trip through the dog house.
		Assert.Same(sound, GameObject.FindGameObjectWithTag("SoundManager"));
		Run("click Canvas DogHouse", "wait 1", "click DogHouse BackGame", "wait 1");
		Assert.Same(sound, GameObject.FindGameObjectWithTag("SoundManager"));
		// Exactly three handlers must remain on controlSlot after returning from the dog house, so
		// the round trip must not leave extra subscriptions.
		Assert.Equal(3, ManagerDelegate.controlSlot.GetInvocationList().Length);
	}

	[Fact]
	public void FirstRunSetsUpTheStarterGardenAndLaterRunsShowTheSave()
	{
		Run("wait 3.5");
		Assert.Equal(3, Count("Pot(Clone)"));
		// A fresh profile starts at 2000 coins, 1000 diamonds and level 1.
		Assert.Equal(new[] { "2000", "1000", "1" }, new[] { Text("TxtCoin"), Text("TxtDiamond"), Text("TxtLevel") });
		Assert.NotNull(Find("GardenDog2(Clone)"));
		Assert.Equal(1, Count("SoundManager"));

		// The saved first argument 2 shows as level "3". The four Idle entries give four pots.
		Save(2, 30, TypeTree.Idle, TypeTree.Idle, TypeTree.Idle, TypeTree.Idle);
		Run("scene 2");
		Assert.Equal(4, Count("Pot(Clone)"));
		Assert.Equal("3", Text("TxtLevel"));
		Assert.Equal(0.5f, Fill("ProgressExp"), 2);
	}

	[Fact]
	public void PlantingUsesASeedAndTheSeedStageLastsTenSeconds()
	{
		// Seeds0 is set to 2 first. The seed count shows on the demo rose, and one seed is used by
		// the planting.
		PlayerPrefs.SetInt("Seeds0", 2);
		Run("wait 3.5", "tap Pot(Clone)");
		Assert.Contains("Digit2 sprite=2", Show("DemoRose(Clone)"));
		// Nine seconds after planting the seed still stands. The further 1.5 seconds passes ten,
		// and the rose replaces it.
		Run("tap DemoRose(Clone)", "wait 9");
		Assert.NotNull(Find("Seed"));
		Assert.Null(Find("Rose(Clone)"));
		Run("wait 1.5");
		Assert.NotNull(Find("Rose(Clone)"));
		Assert.Null(Find("Seed"));
		Assert.Equal(1, PlayerPrefs.GetInt("Seeds0"));
	}

	[Fact]
	public void TheTimerCountsDownShowsForThreeSecondsAndTheReadyEffectShowsAtZero()
	{
		Run("wait 3.5");
		Plant(TypeTree.Rose);
		// Tapping a growing pot shows its timer digits. They hide again after three seconds, and
		// the ready effect appears only once the following 13-second wait reaches zero.
		Run("wait 5", "tap Pot(Clone)");
		string timer = Show("Timer");
		Assert.Contains("Digit3 sprite=0", timer);
		Assert.Contains("Digit4 sprite=1", timer);
		Run("wait 3");
		Assert.Null(Find("Timer"));
		Assert.Null(Find("EffectReady(Clone)"));
		Run("wait 13");
		Assert.NotNull(Find("EffectReady(Clone)"));
	}

	[Fact]
	public void HelpersSpeedUpGrowthOrClearThePotAndUseStock()
	{
		// Close toggles the help panel between DisAppear and Appear.
		Run("wait 3.5", "click PnHelp Close");
		Assert.Equal("DisAppear", State("PnHelp"));
		Run("click PnHelp Close");
		Assert.Equal("Appear", State("PnHelp"));
		Plant(TypeTree.Daisy);
		Plant(TypeTree.Daisy, "Pot(Clone)#2");
		Plant(TypeTree.Daisy, "Pot(Clone)#3");
		// After 11 seconds the seed stages are over. Helper 0 (fertilizer) goes on the first pot
		// and helper 1 (VIP) on the second, leaving "x3" of each.
		Run("wait 11", "click PnHelp Helper 0", "tap Pot(Clone)", "click PnHelp Helper 1", "tap Pot(Clone)#2");
		Assert.Equal(new[] { "x3", "x3" }, new[] { Text("TxtFertilizer"), Text("TxtFertilizerVIP") });
		int[] before = { Timer("Pot(Clone)"), Timer("Pot(Clone)#2"), Timer("Pot(Clone)#3") };
		Run("wait 100");
		// Over 100 seconds the plain pot loses about 100 seconds, the fertilized one twice that
		// and the VIP one four times, with slack for frame timing.
		Assert.InRange(before[2] - Timer("Pot(Clone)#3"), 99, 101);
		Assert.InRange(before[0] - Timer("Pot(Clone)"), 198, 202);
		Assert.InRange(before[1] - Timer("Pot(Clone)#2"), 396, 404);
		// Helper 2 clears the third pot, leaving two daisies.
		Run("click PnHelp Helper 2", "tap Pot(Clone)#3", "wait 1.2");
		Assert.Equal(2, Count("Daisy(Clone)"));

		PlayerPrefs.SetInt("Fertilizer", 0);
		Run("click PnHelp Helper 0");
		// With no fertilizer in stock, choosing helper 0 leaves helpTouch at -1, so the next tap
		// acts as an ordinary tap and shows the timer.
		Assert.Equal(-1, Find("PnHelp").GetComponent<PnHelp>().helpTouch);
		Run("tap Pot(Clone)#2");
		Assert.NotNull(Find("Timer"));

		// A rose made ready by VIP fertilizer within its seed stage is harvested once it stands.
		Plant(TypeTree.Rose, "Pot(Clone)#3");
		// Tapping at six seconds, still inside the seed stage, gives no ready effect.
		Run("click PnHelp Helper 1", "tap Pot(Clone)#3", "wait 6", "tap Pot(Clone)#3");
		Assert.Null(Find("EffectReady(Clone)"));
		Run("wait 4.5", "tap Pot(Clone)#3", "wait 10");
		Assert.Null(Find("Rose(Clone)"));
	}

	/// <summary>The seconds left on the pot's timer digits (hhmmss).</summary>
	static int Timer(string pot)
	{
		// Joins the six digit sprite names, e.g. "000145", and reads them as hh, mm, ss: 0*3600 +
		// 1*60 + 45 = 105 seconds.
		string d = string.Concat(Array.ConvertAll(Find(pot).GetComponent<Pot>().srTimer, r => r.sprite.name));
		return int.Parse(d.Substring(0, 2)) * 3600 + int.Parse(d.Substring(2, 2)) * 60 + int.Parse(d.Substring(4, 2));
	}

	[Fact]
	public void HarvestCreditsCoinsAndExperienceByKindAndEmptiesThePot()
	{
		Run("wait 3.5");
		Plant(TypeTree.Orchid);
		// After 4811 seconds the orchid is harvested. A second later 2000 coins have become 2004
		// and the experience bar reads 0.9.
		Run("wait 4811", "tap Pot(Clone)");
		Assert.NotNull(Find("AwardCoin"));
		Assert.Null(Find("Orchid(Clone)"));
		Run("wait 1");
		Assert.Equal("2004", Text("TxtCoin"));
		Assert.Equal(0.9f, Fill("ProgressExp"), 2);
		Run("wait 1");
		Assert.NotNull(Find("AwardFlower"));
		Run("tap Pot(Clone)");
		// The emptied pot answers a tap with Touch again, as for a new planting.
		Assert.Equal("Touch", State("Pot(Clone)"));
	}

	[Fact]
	public void ReachingTheThresholdRaisesTheLevelAndCreditsThePackedAwards()
	{
		// From the saved level and 55 experience, the tulip harvest raises the level to "4" and
		// resets the bar to 0. Totals of 2404 coins and 1005 diamonds include the level awards.
		Save(2, 55, TypeTree.Idle, TypeTree.Idle, TypeTree.Idle);
		Run("wait 3.5");
		Plant(TypeTree.Tulip);
		Run("wait 71", "tap Pot(Clone)", "wait 1.2");
		Assert.Equal("4", Text("TxtLevel"));
		Assert.Equal(0f, Fill("ProgressExp"));
		Assert.Contains("Award3\n    Icon fill=1 sprite=IconFertilizerVIP\n    Amount \"1\"", Show("PnUpLevel"));
		Assert.Equal(new[] { "2404", "1005", "6", "5" }, new[] { Text("TxtCoin"), Text("TxtDiamond"), Text("TxtFertilizer"), Text("TxtFertilizerVIP") });
	}

	[Fact]
	public void EveryLevelUpInOneVisitOpensTheLevelPanelAndCreditsItsAward()
	{
		// Five orchids ripen together. The first harvest raises only one level and shows only
		// Award1.
		Save(0, 1, TypeTree.Idle, TypeTree.Idle, TypeTree.Idle, TypeTree.Idle, TypeTree.Idle);
		Run("wait 3.5");
		Plant(TypeTree.Orchid);
		for (int i = 2; i <= 5; i++) Plant(TypeTree.Orchid, "Pot(Clone)#" + i);
		Run("wait 4811", "tap Pot(Clone)", "wait 1.2");
		Assert.Equal("2", Text("TxtLevel"));
		Assert.Contains("Award1\n    Icon fill=1 sprite=IconFertilizer\n    Amount \"1\"", Show("PnUpLevel"));
		Assert.Null(Find("Award2"));
		Run("click PnUpLevel BtnClose", "wait 1");
		Assert.Null(Find("PnUpLevel"));
		// The other four harvests give the next level, whose panel shows 300, and 1004 diamonds.
		Run("tap Pot(Clone)#2", "tap Pot(Clone)#3", "tap Pot(Clone)#4", "tap Pot(Clone)#5", "wait 1.2");
		Assert.Equal("3", Text("TxtLevel"));
		Assert.Contains("Amount \"300\"", Show("PnUpLevel"));
		Assert.Equal("1004", Text("TxtDiamond"));
	}

	[Fact]
	public void UpgradingAPotShowsBothPotsAndChangesItWhenMoneyIsEnough()
	{
		// Five diamonds are too few for the upgrade, so BuyByDiamond leaves the panel open and the
		// balance at 5.
		PlayerPrefs.SetInt("DIAMOND", 5);
		Run("wait 3.5", "tap Pot(Clone)", "tap BtnUpdate");
		Assert.Equal("In", State("PnUpdate"));
		Assert.Contains("TxtCoinUpdate \"300\"", Show("PnUpdate"));
		Assert.Contains("UpdateFront fill=1 sprite=PotFront1", Show("PnUpdate"));
		Run("click PnUpdate BuyByDiamond");
		Assert.Equal("In", State("PnUpdate"));
		Assert.Equal("5", Text("TxtDiamond"));
		Run("click PnUpdate BuyByCoin");
		// The coin upgrade costs 300: 2000 to 1700.
		Assert.Equal("1700", Text("TxtCoin"));
		Assert.Contains("Front sprite=PotFront1", Show("Pot(Clone)"));
		Run("click PnUpdate Close");
		Assert.Equal("Out", State("PnUpdate"));
		// Two more upgrades reach the top pot level; the third tap and buy there change nothing.
		for (int i = 0; i < 3; i++) Run("tap Pot(Clone)", "tap BtnUpdate", "click PnUpdate BuyByCoin");
		// 1700 - 200 = 1500 is spent on the two further upgrades.
		Assert.Equal("200", Text("TxtCoin"));
		Assert.Contains("Front sprite=PotFront3", Show("Pot(Clone)"));
	}

	[Fact]
	public void ANewPotSlotCostsTheLevelsPriceAndTooLittleMoneyShowsTheNotice()
	{
		PlayerPrefs.SetInt("DIAMOND", 8);
		Save(2, 0, TypeTree.Idle, TypeTree.Idle, TypeTree.Idle);
		// At the saved level a new slot costs 597 coins or 9 diamonds. With 8 diamonds only the
		// notice appears.
		Run("wait 3.5", "tap PlacePlant");
		Assert.Equal("In", State("PnBuyPot"));
		Assert.Equal(new[] { "597", "9" }, new[] { Text("TxtCoinBuy"), Text("TxtDiamondBuy") });
		Run("click PnBuyPot BuyByDiamond");
		Assert.Equal("You need collect enoungh diamond to buy new pot", Text("TxtCantBuy"));
		Assert.Equal(3, Count("Pot(Clone)"));
		Run("click PnBuyPot BuyByCoin");
		// 2000 - 597 = 1403. The new pot sits at x 9 and PlacePlant moves 3 units on, to x 12.
		Assert.Equal("1403", Text("TxtCoin"));
		Assert.Equal(4, Count("Pot(Clone)"));
		Assert.Equal(new Vector3(9, 0, 0), Find("Pot(Clone)#4").transform.position);
		Assert.Equal(new Vector3(12, 0, 0), Find("PlacePlant").transform.position);
	}

	[Fact]
	public void QuittingSavesAndPlantsGrowOnThroughTheTimeAway()
	{
		Run("wait 3.5");
		Plant(TypeTree.Rose);
		CultureInfo.CurrentCulture = new CultureInfo("en-GB");
		Run("wait 5", "key escape", "click PnExitGame Yes", "wait 1");
		Assert.True(Host.QuitRequested);
		// The quit stores the garden as JSON under dataGame. The rose's typeTree is "0".
		JsonData save = JsonMapper.ToObject(PlayerPrefs.GetString("dataGame"));
		Assert.Equal("0", save["dataTrees"][0]["typeTree"].ToString());
		// timeExitGame is moved 14 seconds into the past. With the 5 seconds grown before
		// quitting, the reloaded rose is not ready yet, and it is ready three seconds later.
		save["timeExitGame"] = DateTime.Now.AddSeconds(-14).ToString(CultureInfo.InvariantCulture);
		PlayerPrefs.SetString("dataGame", save.ToJson());

		Restart();
		Run("wait 3.5");
		Assert.NotNull(Find("Rose(Clone)"));
		Assert.Null(Find("EffectReady(Clone)"));
		Run("wait 3");
		Assert.NotNull(Find("EffectReady(Clone)"));
		Run("click Canvas DogHouse", "wait 1");
		// Time away does not change the level: the dog house shows "1".
		Assert.Equal("1", Text("TxtLevel"));
	}

	[Fact]
	public void TheBackKeyOpensTheExitPanelAndNoClosesIt()
	{
		Run("wait 3.5", "key escape");
		Assert.NotNull(Find("PnExitGame"));
		Run("click PnExitGame No", "wait 0.5");
		Assert.Null(Find("PnExitGame"));
		Assert.False(Host.QuitRequested);
	}

	[Fact]
	public void ABoughtPotAndAShovelledPotStayEmptyAfterASaveAndALoad()
	{
		Run("wait 3.5");
		Plant(TypeTree.Rose);
		Run("wait 2", "click Canvas DogHouse", "wait 1", "click DogHouse BackGame", "wait 1");
		// The rose is shovelled and a pot bought. After another round trip and 12 seconds, all
		// four pots are still empty.
		Run("click PnHelp Helper 2", "tap Pot(Clone)", "wait 10", "tap PlacePlant", "click PnBuyPot BuyByCoin");
		Run("click Canvas DogHouse", "wait 1", "click DogHouse BackGame", "wait 12");
		Assert.Equal(4, Count("Pot(Clone)"));
		Assert.Null(Find("Rose(Clone)"));
		Assert.Null(Find("Seed"));
	}
}
