using System.Collections.Generic;
using Wellezo.Casino.AdNetwork;
using Wellezo.Casino.Utility;
using Xunit;

namespace Wellezo.Tests
{
	/// <summary>
	/// The Tapjoy ad network against the Tapjoy stand-in, whose ad service cannot be reached.
	/// </summary>
	public class AdNetworkTests
	{
		[Fact]
		public void WithTheAdServiceUnreachableNoVideoIsAvailableAndShowingOneReportsNoneShown()
		{
			TapjoyAdNetwork network = new TapjoyAdNetwork(new TapjoyAdNetworkData(new CheckableDictionary(new Dictionary<string, object> { { "eventName", "video_unit" } })));
			List<string> reports = new List<string>();
			network.OnAdNetworkAdAvailabilityChanged += (available, zoneId) => reports.Add("available " + available + " " + zoneId);
			network.OnAdNetworkVideoStarted += () => reports.Add("started");
			network.OnAdNetworkVideoFinished += shown => reports.Add("finished " + shown);

			network.Initialize();
			Assert.False(network.IsV4VCVideoAvailable());
			network.ShowVideo(true);
			network.Dispose();

			Assert.Equal(new[] { "available False video_unit", "finished False" }, reports.ToArray());
		}
	}
}
