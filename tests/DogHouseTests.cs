using UnityEngine;
using Xunit;

public class DogHouseTests : GameTest
{
	/// <summary>
	/// The first AudioSource on the SoundManager-tagged object is taken as the music source.
	/// </summary>
	static bool Music() { return GameObject.FindGameObjectWithTag("SoundManager").GetComponents<AudioSource>()[0].isPlaying; }

	[Fact]
	public void FeedingWalksTheDogToTheBowlPaysAfterEatingAndBlocksOtherActions()
	{
		// With only 2 diamonds, the Cake bought at the end of this test is refused.
		PlayerPrefs.SetInt("DIAMOND", 2);
		DogHouse();
		// BtnPlay is clicked while the dog is still busy eating, so PnPlay must not open.
		Run("click DogHouse BtnEat", "click PnEat Bone 10", "click DogHouse BtnPlay");
		Assert.Equal("1990", Text("TxtCoin"));
		Assert.Null(Find("PnPlay"));
		Run("wait 3.5");
		Assert.Equal("Eat", State("Dog2(Clone)"));
		Assert.Equal(new Vector3(3, 0, 0), Find("Dog2(Clone)").transform.position);
		Run("wait 3");
		Assert.Equal("1992", Text("TxtCoin"));
		Assert.Equal(0.3f, Fill("ProgressExp"), 2);
		Assert.Null(Find("Bone(Clone)"));
		Assert.Equal("Walk", State("Dog2(Clone)"));
		// The Cake purchase fails for lack of diamonds, so the dog stays Idle and the count stays
		// at 2.
		Run("wait 3.5", "click DogHouse BtnEat", "click PnEat Cake 5");
		Assert.Equal("Idle", State("Dog2(Clone)"));
		Assert.Equal("Not enough diamond. You need collect enough diamond to buy", Text("Notice(Clone)"));
		Assert.Equal("2", Text("TxtDiamond"));
	}

	[Fact]
	public void TheBallIsPushedWhenTheDogRunsIntoItAndTheRadioPausesTheSound()
	{
		DogHouse();
		Run("click DogHouse BtnPlay", "click PnPlay BtnBaseBall 5", "wait 2");
		Assert.Equal(new Vector3(0, -2, 0), Find("BaseBall(Clone)").transform.position);
		Run("wait 3");
		Assert.True(Find("BaseBall(Clone)").transform.position.x > 2);
		Run("wait 4");
		Assert.Equal(new[] { "2004", "995" }, new[] { Text("TxtCoin"), Text("TxtDiamond") });
		// Radio is played right after the ball, so the music is paused at 21 s and playing again
		// by 22.5 s.
		Run("click DogHouse BtnPlay", "click PnPlay BtnRadio 2", "wait 21");
		Assert.False(Music());
		Assert.False(Find("Dog2(Clone)").GetComponent<AudioSource>().isPlaying);
		Run("wait 1.5");
		Assert.True(Music());
		Assert.Equal("2007", Text("TxtCoin"));
		Assert.Equal(0.7f, Fill("ProgressExp"), 2);
	}

	[Fact]
	public void TheBrushFollowsThePathAndTheBathItemsPayOrFreeTheDog()
	{
		DogHouse();
		Run("click DogHouse BtnBath", "click PnBath BtnBrush 3");
		Vector3 start = Find("Brush(Clone)").transform.position;
		Run("wait 2");
		Assert.NotEqual(start, Find("Brush(Clone)").transform.position);
		Run("wait 5.5");
		Assert.Null(Find("Brush(Clone)"));
		Assert.Equal("2000", Text("TxtCoin"));
		Run("click DogHouse BtnBath", "click PnBath BtnShower 2", "wait 4.5");
		Assert.Equal("2001", Text("TxtCoin"));
		Assert.Equal(0.8f, Fill("ProgressExp"), 2);
		Run("click DogHouse BtnBath", "click PnBath BtnTowel 1", "wait 0.5", "click DogHouse BtnEat");
		Assert.NotNull(Find("PnEat"));
		Run("key escape");
		Assert.NotNull(Find("PnExitGame"));
	}

	[Fact]
	public void DogHouseLevelsUseTheirOwnThresholdAndAwardAndTheGardenKeepsThem()
	{
		// The garden is saved at level 2; the dog's level comes from "Dog1", which is set
		// separately.
		Save(2, 50, TypeTree.Idle, TypeTree.Idle, TypeTree.Idle);
		PlayerPrefs.SetInt("Dog1", 2);
		PlayerPrefs.SetInt("DIAMOND", 80);
		DogHouse();
		Run("click DogHouse BtnEat", "click PnEat CakeBones 10", "wait 10");
		Assert.Equal("4", Text("TxtLevel"));
		Assert.Contains("Amount \"1\"", Show("Award3"));
		Run("click PnUpLevel BtnClose", "wait 1");
		for (int i = 0; i < 6; i++) Run("click DogHouse BtnEat", "click PnEat CakeBones 10", "wait 10");
		// After eight CakeBones feeds in all, the bar is at 0.9 and the next feed crosses level 5.
		Assert.Equal(0.9f, Fill("ProgressExp"), 3);
		Run("click DogHouse BtnEat", "click PnEat CakeBones 10", "wait 10");
		Assert.Equal("5", Text("TxtLevel"));
		Assert.Contains("Amount \"500\"", Show("PnUpLevel"));
		Assert.Equal("11", Text("TxtDiamond"));
		Assert.Null(Find("Award2"));
		Run("click PnUpLevel BtnClose", "wait 1", "click DogHouse BtnEat", "click PnEat Bone 10", "wait 10");
		Assert.Equal(0.02f, Fill("ProgressExp"), 3);
		// The dog's level and progress must still show after returning to scene 2.
		Run("click DogHouse BackGame", "wait 1");
		Assert.Equal(2, Host.Scene);
		Assert.Equal("5", Text("TxtLevel"));
		Assert.Equal(0.02f, Fill("ProgressExp"), 3);
	}
}
