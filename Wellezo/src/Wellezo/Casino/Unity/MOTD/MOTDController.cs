using System;
using Wellezo.Poker.Features.AdNetwork;

namespace Wellezo.Casino.Unity
{
	/// <summary>
	/// The message of the day's rewarded video: the video of the ad network feature, which the watch-to-earn prompt
	/// offers and plays.
	/// </summary>
	public class MOTDController
	{
		private static MOTDController internalInstance;

		public static MOTDController instance
		{
			get { return internalInstance ?? (internalInstance = new MOTDController()); }
		}

		public readonly RewardedVideo rewardedVideo = new RewardedVideo();

		public void PlayCurrentVideo()
		{
			this.rewardedVideo.Play();
		}

		/// <summary>
		/// The ad network's rewarded video as its listeners see it: whether one is there (and in which zone), and its end.
		/// No network attached: no video.
		/// </summary>
		public class RewardedVideo
		{
			private AdNetworkFeature network;

			public event Action<bool, string> VideoAvailabilityChanged;
			public event Action<bool> VideoFinished;

			public bool isContentAvailable { get; private set; }
			public string zoneID { get; private set; }

			public void Attach(AdNetworkFeature network)
			{
				if (this.network != null)
				{
					this.network.OnAdAvailabilityChanged -= this.OnAvailabilityChanged;
					this.network.OnVideoFinished -= this.OnVideoFinished;
				}
				this.network = network;
				network.OnAdAvailabilityChanged += this.OnAvailabilityChanged;
				network.OnVideoFinished += this.OnVideoFinished;
			}

			/// <summary> Counts the ask for a video. </summary>
			public void Track()
			{
				Wellezo.Casino.AdNetwork.AdNetwork.TrackAdQuerySent();
			}

			public void Play()
			{
				if (this.network != null)
				{
					this.network.ShowVideo();
				}
			}

			private void OnAvailabilityChanged(bool available, string zoneId)
			{
				this.isContentAvailable = available;
				this.zoneID = zoneId;
				if (this.VideoAvailabilityChanged != null)
				{
					this.VideoAvailabilityChanged(available, zoneId);
				}
			}

			private void OnVideoFinished(bool adWasShown)
			{
				if (this.VideoFinished != null)
				{
					this.VideoFinished(adWasShown);
				}
			}
		}
	}
}
