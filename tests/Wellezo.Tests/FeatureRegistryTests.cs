using System;
using System.Collections.Generic;
using UnityEngine;
using Wellezo.Casino;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Utility;
using Xunit;

namespace Wellezo.Tests
{
	/// <summary>
	/// A feature that finishes its initialization a frame later, through the feature timing manager.
	/// </summary>
	[CasinoFeature(DeferredFeature.Name)]
	public class DeferredFeature : Feature
	{
		public const string Name = "FeatureRegistryTests.Deferred";

		protected override void Init()
		{
			this.FinishInitialization(true, true);
		}
	}

	[Collection("StandInPlayer")]
	public class FeatureRegistryTests : IDisposable
	{
		private readonly FeatureRegistry registry;

		public FeatureRegistryTests()
		{
			StandInPlayer.Reset();
			new CasinoApp();
			this.registry = CasinoApp.Instance.features;
			this.registry.RegisterAssembly(typeof(DeferredFeature).Assembly);
		}

		public void Dispose()
		{
			CasinoApp.Release();
			StandInPlayer.Reset();
		}

		[Fact]
		public void AFeatureIsFoundCreatedInitializedCachedAndReportedToEveryRequester()
		{
			List<Feature> first = new List<Feature>();
			List<Feature> second = new List<Feature>();
			this.registry.Request(DeferredFeature.Name, (feature, name, successful) => { if (successful) first.Add(feature); });
			this.registry.Request(DeferredFeature.Name, (feature, name, successful) => { if (successful) second.Add(feature); });
			Assert.Empty(first);

			Assert.True(StandInPlayer.Run(() => first.Count > 0 && second.Count > 0, 5f));
			StandInPlayer.Frame();

			Feature created = Assert.Single(first);
			Assert.IsType<DeferredFeature>(created);
			Assert.True(created.isInitialized);
			Assert.Same(created, Assert.Single(second));

			Feature later = null;
			this.registry.Request(DeferredFeature.Name, (feature, name, successful) => later = feature);
			Assert.Same(created, later);
			Assert.Same(created, this.registry.GetFeature<DeferredFeature>());

			bool? unknownReported = null;
			this.registry.Request("NoSuchFeature", (feature, name, successful) => unknownReported = successful);
			Assert.False(unknownReported);
			Assert.Null(this.registry.GetFeature("NoSuchFeature"));
		}

		[Fact]
		public void ARequestByNameTakesTheVariantTheExperimentsGive()
		{
			CasinoApp.Instance.experiments.LoadData(new CheckableList(new List<object> {
				new Dictionary<string, object> { { "n", TestFeature.Name }, { "v", 3 } } }));

			Feature created = null;
			this.registry.Request(TestFeature.Name, (feature, name, successful) => created = feature);

			Assert.IsType<TestFeature_V3>(created);
		}

		[Fact]
		public void LeversAndExperimentsFromTheServerAreReadBackByNameWithTheCallersDefault()
		{
			CasinoApp.Instance.levers.Set("feature.UnifiedClient.buddyBannerPeriod", "45.5");
			CasinoApp.Instance.levers.Set("feature.UnifiedClient.UseSocialHub", true);
			CasinoApp.Instance.experiments.LoadData(new CheckableList(new List<object> {
				new Dictionary<string, object> { { "n", "lobbyLayout" }, { "v", 2 } } }));

			Assert.Equal(45.5, this.registry.GetConfigLeverValue("feature.UnifiedClient.buddyBannerPeriod", 10.0));
			Assert.True(this.registry.GetConfigLeverValue("feature.UnifiedClient.UseSocialHub", false));
			Assert.Equal(7, this.registry.GetConfigLeverValue("feature.UnifiedClient.Absent", 7));
			Assert.Equal(2u, CasinoApp.Instance.experiments.GetVariant("lobbyLayout"));
			Assert.Equal(0u, CasinoApp.Instance.experiments.GetVariant("absentExperiment"));

			CasinoApp.Instance.levers.ClearLeversStartingWithPrefix("feature.UnifiedClient.");
			Assert.Equal(10.0, this.registry.GetConfigLeverValue("feature.UnifiedClient.buddyBannerPeriod", 10.0));
		}
	}
}
