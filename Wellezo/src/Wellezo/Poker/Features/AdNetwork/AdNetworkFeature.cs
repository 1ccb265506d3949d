/*
 * Wraps a rewarded video ad network as a feature driven by an Ajax response. A successful response
 * carries the network configuration, and a UnityAdsNetwork is built from it. This feature
 * subscribes to the network's four callbacks and raises each one again through its own event.
 * Listeners subscribe to the feature, not the network, so they keep their subscriptions when the
 * network is rebuilt. ShowVideo passes the call to the current network, and Dispose unhooks and
 * releases it.
 */
using System;
using System.Collections.Generic;
using Wellezo.Casino.AdNetwork;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Network;
using Wellezo.Casino.Utility;
using Wellezo.Core.Util;
using Wellezo.Poker.FeatureFramework;

namespace Wellezo.Poker.Features.AdNetwork
{
	/// <summary>
	/// The registration string equals Name, so change both together.
	/// </summary>
	[PokerFeature("feature.UnifiedClient.AdNetwork")]
	public class AdNetworkFeature : AjaxFeature
	{
		/// <summary>
		/// These delegate types match the network's Action callbacks one to one, so the relay
		/// methods below pass the arguments straight through.
		/// </summary>
		public delegate void AdAvailabilityChangeDelegate(bool available, string zoneId);

		public delegate void VideoStartedDelegate();

		public delegate void VideoFinishedDelegate(bool adWasShown);

		public delegate void V4VCResultDelegate(bool success, string name, int amount);

		public const string Name = "feature.UnifiedClient.AdNetwork";

		public const string Channel = "AdNetwork";

		private const string Action = "getAdNetwork";

		/// <summary>
		/// The reward request of a watched video (its answer handlers are OnVideoWatchedSuccess/Failure), with the
		/// network's reward name and amount; the answer holds the views left.
		/// </summary>
		private const string VideoWatchedAction = "videoWatched";

		private const string RemainingViewsKey = "remainingViews";

		/// <summary>
		/// Holds the current network. It is null before the first successful response, or after
		/// construction threw, and every use checks for null.
		/// </summary>
		private Wellezo.Casino.AdNetwork.AdNetwork adNetwork;

		/// <summary>
		/// These are the backing fields for the public events below, and Dispose clears all four.
		/// </summary>
		private VideoStartedDelegate onVideoStarted;

		private VideoFinishedDelegate onVideoFinished;

		private V4VCResultDelegate onV4VCResult;

		private AdAvailabilityChangeDelegate onAdAvailabilityChanged;

		private int remainingViewsValue;

		private int chipsPerViewValue;

		private int timeOutValue;

		private static Dictionary<string, int> mapResultCodeToLocalizationIndex;

		/// <summary>
		/// This and the next two properties are read-only outside the class.
		/// DecrementRemainingViews is the only public way to change one of them.
		/// </summary>
		public int remainingViews
		{
			get
			{
				return remainingViewsValue;
			}
			private set
			{
				remainingViewsValue = value;
			}
		}

		public int chipsPerView
		{
			get
			{
				return chipsPerViewValue;
			}
			private set
			{
				chipsPerViewValue = value;
			}
		}

		public int timeOut
		{
			get
			{
				return timeOutValue;
			}
			private set
			{
				timeOutValue = value;
			}
		}

		/// <summary>
		/// Each add and remove reads the current list and builds the combined or reduced list. It
		/// then publishes that list with Interlocked.CompareExchange. If another thread swapped the
		/// field in between, the exchange returns the newer value and the loop tries again, so no
		/// concurrent subscription is lost.
		/// </summary>
		public event VideoStartedDelegate OnVideoStarted
		{
			add
			{
				VideoStartedDelegate videoStartedDelegate = onVideoStarted;
				VideoStartedDelegate videoStartedDelegate2;
				do
				{
					videoStartedDelegate2 = videoStartedDelegate;
					VideoStartedDelegate value2 = (VideoStartedDelegate)Delegate.Combine(videoStartedDelegate2, value);
					videoStartedDelegate = System.Threading.Interlocked.CompareExchange(ref onVideoStarted, value2, videoStartedDelegate2);
				}
				while (videoStartedDelegate != videoStartedDelegate2);
			}
			remove
			{
				VideoStartedDelegate videoStartedDelegate = onVideoStarted;
				VideoStartedDelegate videoStartedDelegate2;
				do
				{
					videoStartedDelegate2 = videoStartedDelegate;
					VideoStartedDelegate value2 = (VideoStartedDelegate)Delegate.Remove(videoStartedDelegate2, value);
					videoStartedDelegate = System.Threading.Interlocked.CompareExchange(ref onVideoStarted, value2, videoStartedDelegate2);
				}
				while (videoStartedDelegate != videoStartedDelegate2);
			}
		}

		public event VideoFinishedDelegate OnVideoFinished
		{
			add
			{
				VideoFinishedDelegate videoFinishedDelegate = onVideoFinished;
				VideoFinishedDelegate videoFinishedDelegate2;
				do
				{
					videoFinishedDelegate2 = videoFinishedDelegate;
					VideoFinishedDelegate value2 = (VideoFinishedDelegate)Delegate.Combine(videoFinishedDelegate2, value);
					videoFinishedDelegate = System.Threading.Interlocked.CompareExchange(ref onVideoFinished, value2, videoFinishedDelegate2);
				}
				while (videoFinishedDelegate != videoFinishedDelegate2);
			}
			remove
			{
				VideoFinishedDelegate videoFinishedDelegate = onVideoFinished;
				VideoFinishedDelegate videoFinishedDelegate2;
				do
				{
					videoFinishedDelegate2 = videoFinishedDelegate;
					VideoFinishedDelegate value2 = (VideoFinishedDelegate)Delegate.Remove(videoFinishedDelegate2, value);
					videoFinishedDelegate = System.Threading.Interlocked.CompareExchange(ref onVideoFinished, value2, videoFinishedDelegate2);
				}
				while (videoFinishedDelegate != videoFinishedDelegate2);
			}
		}

		public event V4VCResultDelegate OnV4VCResult
		{
			add
			{
				V4VCResultDelegate v4VCResultDelegate = onV4VCResult;
				V4VCResultDelegate v4VCResultDelegate2;
				do
				{
					v4VCResultDelegate2 = v4VCResultDelegate;
					V4VCResultDelegate value2 = (V4VCResultDelegate)Delegate.Combine(v4VCResultDelegate2, value);
					v4VCResultDelegate = System.Threading.Interlocked.CompareExchange(ref onV4VCResult, value2, v4VCResultDelegate2);
				}
				while (v4VCResultDelegate != v4VCResultDelegate2);
			}
			remove
			{
				V4VCResultDelegate v4VCResultDelegate = onV4VCResult;
				V4VCResultDelegate v4VCResultDelegate2;
				do
				{
					v4VCResultDelegate2 = v4VCResultDelegate;
					V4VCResultDelegate value2 = (V4VCResultDelegate)Delegate.Remove(v4VCResultDelegate2, value);
					v4VCResultDelegate = System.Threading.Interlocked.CompareExchange(ref onV4VCResult, value2, v4VCResultDelegate2);
				}
				while (v4VCResultDelegate != v4VCResultDelegate2);
			}
		}

		public event AdAvailabilityChangeDelegate OnAdAvailabilityChanged
		{
			add
			{
				AdAvailabilityChangeDelegate adAvailabilityChangeDelegate = onAdAvailabilityChanged;
				AdAvailabilityChangeDelegate adAvailabilityChangeDelegate2;
				do
				{
					adAvailabilityChangeDelegate2 = adAvailabilityChangeDelegate;
					AdAvailabilityChangeDelegate value2 = (AdAvailabilityChangeDelegate)Delegate.Combine(adAvailabilityChangeDelegate2, value);
					adAvailabilityChangeDelegate = System.Threading.Interlocked.CompareExchange(ref onAdAvailabilityChanged, value2, adAvailabilityChangeDelegate2);
				}
				while (adAvailabilityChangeDelegate != adAvailabilityChangeDelegate2);
			}
			remove
			{
				AdAvailabilityChangeDelegate adAvailabilityChangeDelegate = onAdAvailabilityChanged;
				AdAvailabilityChangeDelegate adAvailabilityChangeDelegate2;
				do
				{
					adAvailabilityChangeDelegate2 = adAvailabilityChangeDelegate;
					AdAvailabilityChangeDelegate value2 = (AdAvailabilityChangeDelegate)Delegate.Remove(adAvailabilityChangeDelegate2, value);
					adAvailabilityChangeDelegate = System.Threading.Interlocked.CompareExchange(ref onAdAvailabilityChanged, value2, adAvailabilityChangeDelegate2);
				}
				while (adAvailabilityChangeDelegate != adAvailabilityChangeDelegate2);
			}
		}

		/// <summary>
		/// There is no lower bound, so a count of 0 becomes -1.
		/// </summary>
		public void DecrementRemainingViews()
		{
			remainingViews--;
		}

		private void OnVideoWatchedSuccess(AjaxResponse response)
		{
			remainingViews = response.responseData.GetValueOrDefault(RemainingViewsKey, remainingViews - 1);
		}

		private void OnVideoWatchedFailure(AjaxResponse response)
		{
			Log.Warning(Channel, "Video reward refused: {0} {1}", response.code, response.message);
		}

		protected override AjaxRequest GetRequest()
		{
			return new AjaxActionRequest(Action);
		}

		protected override bool ValidateResponse(AjaxResponse response)
		{
			return response.responseData != null && response.responseData.ContainsKey("t");
		}

		/// <summary>
		/// Expects a dictionary with a string under "t" and the configuration under "d". A missing
		/// key throws, and a "t" that is not a string throws on the cast. A "d" of another type
		/// arrives as null. A result that is not a dictionary is ignored.
		/// </summary>
		protected override void HandleSuccess(AjaxResponse response)
		{
			Dictionary<string, object> dictionary = response.result as Dictionary<string, object>;
			if (dictionary != null)
			{
				ConstructAdNetwork((string)dictionary["t"], dictionary["d"] as CheckableDictionary);
			}
			FinishInitialization(true);
		}

		/// <summary>
		/// Leaves the current network and its handlers as they were.
		/// </summary>
		protected override void HandleFailure(AjaxResponse response)
		{
		}

		/// <summary>
		/// Unhooks the old network first so its callbacks stop reaching this feature. The field is
		/// then cleared, so a failing constructor leaves null instead of the old network. In that
		/// case the exception message is logged and AddEventHandlers does nothing.
		/// </summary>
		private void ConstructAdNetwork(string adNetwork, CheckableDictionary adNetworkConfigurationData)
		{
			if (this.adNetwork != null)
			{
				RemoveEventHandlers();
			}
			this.adNetwork = null;
			try
			{
				this.adNetwork = new UnityAdsNetwork(adNetworkConfigurationData);
			}
			catch (Exception ex)
			{
				Log.Error(ex.Message);
			}
			AddEventHandlers();
		}

		private void AddEventHandlers()
		{
			if (adNetwork != null)
			{
				adNetwork.OnV4VCResult += OnAdNetworkV4VCResult;
				adNetwork.OnVideoStarted += OnAdNetworkVideoStarted;
				adNetwork.OnVideoFinished += OnAdNetworkVideoFinished;
				adNetwork.OnAdAvailabilityChanged += OnAdNetworkAdAvailabilityChanged;
			}
		}

		/// <summary>
		/// Removal works with freshly created delegates because delegate equality compares target
		/// and method. These match the delegates added in AddEventHandlers.
		/// </summary>
		private void RemoveEventHandlers()
		{
			if (adNetwork != null)
			{
				adNetwork.OnAdAvailabilityChanged -= OnAdNetworkAdAvailabilityChanged;
				adNetwork.OnVideoFinished -= OnAdNetworkVideoFinished;
				adNetwork.OnVideoStarted -= OnAdNetworkVideoStarted;
				adNetwork.OnV4VCResult -= OnAdNetworkV4VCResult;
			}
		}

		/// <summary>
		/// Handlers are unhooked whether or not disposing is true. When it is true, the network is
		/// disposed if it implements IDisposable. The subscriber lists are then dropped, so this
		/// feature keeps no references to listeners.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			RemoveEventHandlers();
			if (disposing)
			{
				if (adNetwork != null)
				{
					IDisposable disposable = adNetwork as IDisposable;
					if (disposable != null)
					{
						disposable.Dispose();
					}
				}
				adNetwork = null;
				onVideoStarted = null;
				onVideoFinished = null;
				onV4VCResult = null;
				onAdAvailabilityChanged = null;
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Does nothing while no network exists.
		/// </summary>
		public void ShowVideo()
		{
			if (adNetwork != null)
			{
				adNetwork.ShowVideo();
			}
		}

		/// <summary>
		/// This and the three relays below pass a network callback on to this feature's
		/// subscribers. When nobody is subscribed, the call is dropped.
		/// </summary>
		private void OnAdNetworkAdAvailabilityChanged(bool available, string zoneId)
		{
			if (this.onAdAvailabilityChanged != null)
			{
				this.onAdAvailabilityChanged(available, zoneId);
			}
		}

		private void OnAdNetworkVideoStarted()
		{
			if (this.onVideoStarted != null)
			{
				this.onVideoStarted();
			}
		}

		private void OnAdNetworkVideoFinished(bool adWasShown)
		{
			if (this.onVideoFinished != null)
			{
				this.onVideoFinished(adWasShown);
			}
		}

		/// <summary>
		/// A rewarded view (of this feature's network, or an ad credit of another ad SDK) is sent to the back end as
		/// the video-watched reward request before it is passed on.
		/// </summary>
		public void OnAdNetworkV4VCResult(bool success, string name, int amount)
		{
			if (success)
			{
				new AjaxActionRequest(VideoWatchedAction, new Dictionary<string, object> { { "name", name }, { "amount", amount } })
					.Send(null, OnVideoWatchedSuccess, OnVideoWatchedFailure);
			}
			if (this.onV4VCResult != null)
			{
				this.onV4VCResult(success, name, amount);
			}
		}
	}
}
