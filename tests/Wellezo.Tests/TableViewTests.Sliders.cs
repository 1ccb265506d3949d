using UnityEngine;
using Wellezo.Casino.Platform.ObserverClient;
using Wellezo.Casino.Unity;
using Wellezo.Poker.UI;
using Xunit;

namespace Wellezo.Tests
{
	/// <summary>
	/// The table's sliders: the buy-in slider on the table's buy-in limits.
	/// </summary>
	public partial class TableTests
	{
		[Fact]
		public void TheBuyInSliderStartsAtTheLastAmountWithinTheTablesLimitsAndKeepsEachChange()
		{
			this.SitDown();
			long minimum = this.model.config.minimumBuyIn;
			long maximum = this.model.config.maximumBuyIn;
			GameObject prefab = new GameObject("FineTunableSlider");
			prefab.AddComponent<FineTunableSlider>();
			StandInPlayer.AddAsset("FineTunableSlider", prefab);
			long announced = -1;
			SharedSettings.Instance.LastBuyInAmount = (minimum - 1).ToString();

			GameObject popup = new GameObject("BuyInPopup");
			popup.SetActive(false);
			BuyInSlider slider = popup.AddComponent<BuyInSlider>();
			slider.tunableSliderLoader = popup.AddComponent<PrefabLoaderDependency>();
			slider.tunableSliderLoader.PrefabNames = new[] { "FineTunableSlider" };
			slider.BuyInAmountChanged += amount => announced = amount;
			FineTunableSlider tunable = null;
			slider.tunableSliderLoader.PrefabCreated += instance => tunable = instance.GetComponent<FineTunableSlider>();
			popup.SetActive(true);
			Assert.True(StandInPlayer.Run(() => announced >= 0, Seconds), "the slider was not set up");

			Assert.Equal(minimum, announced);
			tunable.value = 1f;
			Assert.Equal(maximum, announced);
			Assert.Equal(maximum.ToString(), SharedSettings.Instance.LastBuyInAmount);
		}
	}
}
