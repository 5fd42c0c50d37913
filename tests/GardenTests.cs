using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GardenTests : GameTest
{
	[Fact]
	public void LoadingFillsTheBarOverThreeSecondsThenOpensTheGarden()
	{
		Run("wait 1.7");
		Assert.Equal(0.5f, Find("Bar").GetComponent<Image>().fillAmount, 1);
		Assert.Equal(0, Host.Scene);
		Run("wait 1.6");
		Assert.Equal(2, Host.Scene);
		Assert.NotNull(GameObject.FindGameObjectWithTag("SoundManager"));
	}
}
