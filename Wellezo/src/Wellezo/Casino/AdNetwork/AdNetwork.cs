/*
 * Defines the abstract base for a rewarded-video ad provider. Subclasses implement Initialize,
 * ShowVideo and IsV4VCVideoAvailable, and they get protected methods whose parameters mirror the
 * four public delegate types: video started, video finished, reward result and availability
 * change. A set of static tracking methods sits beside the instance API, so they can be called
 * without any provider instance. The public Dispose and protected virtual Dispose(bool) follow the
 * standard .NET dispose shape, so subclasses add their own cleanup by overriding the bool
 * overload.
 */
using System;
using System.Runtime.CompilerServices;
using Wellezo.Casino.Network;
using Wellezo.Casino.Performance;
using Wellezo.Casino.Tracking;

namespace Wellezo.Casino.AdNetwork
{
	public abstract class AdNetwork : IDisposable
	{
		/// <summary>
		/// Availability is reported per zone, so one provider can announce different states for
		/// different zoneId values.
		/// </summary>
		public delegate void AdNetworkAdAvailabilityChangeDelegate(bool available, string zoneId);

		/// <summary>
		/// Carries the reward outcome as a success flag, a name and an integer amount.
		/// </summary>
		public delegate void AdNetworkV4VCResultDelegate(bool success, string name, int amount);

		public delegate void AdNetworkVideoFinishedDelegate(bool adWasShown);

		public delegate void AdNetworkVideoStartedDelegate();

		public const string Channel = "AdNetwork";

		public const string DefaultZtrackPhylum = "app_entry";

		/// <summary>
		/// Private, so a subclass cannot see it and has to keep its own flag.
		/// </summary>
		private bool disposed;

		private AdNetwork.AdNetworkVideoStartedDelegate videoStartedHandler;

		private AdNetwork.AdNetworkVideoFinishedDelegate videoFinishedHandler;

		private AdNetwork.AdNetworkV4VCResultDelegate v4vcResultHandler;

		private AdNetwork.AdNetworkAdAvailabilityChangeDelegate adAvailabilityChangedHandler;

		/// <summary>
		/// Synchronized on an instance accessor locks on the provider object itself, so concurrent
		/// add and remove calls on one instance run one at a time; the same holds for the other
		/// three events.
		/// </summary>
		public event AdNetwork.AdNetworkVideoStartedDelegate OnAdNetworkVideoStarted
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.videoStartedHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.videoStartedHandler -= value;
			}
		}

		public event AdNetwork.AdNetworkVideoFinishedDelegate OnAdNetworkVideoFinished
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.videoFinishedHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.videoFinishedHandler -= value;
			}
		}

		public event AdNetwork.AdNetworkV4VCResultDelegate OnAdNetworkV4VCResult
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.v4vcResultHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.v4vcResultHandler -= value;
			}
		}

		public event AdNetwork.AdNetworkAdAvailabilityChangeDelegate OnAdNetworkAdAvailabilityChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.adAvailabilityChangedHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.adAvailabilityChangedHandler -= value;
			}
		}

		/// <summary>
		/// The same four callbacks as plain actions, for listeners that combine delegates themselves.
		/// </summary>
		public Action OnVideoStarted;

		public Action<bool> OnVideoFinished;

		public Action<bool, string, int> OnV4VCResult;

		public Action<bool, string> OnAdAvailabilityChanged;

		public abstract void Initialize();

		public abstract void ShowVideo(bool showAdNetworkResultPopup);

		public abstract bool IsV4VCVideoAvailable();

		/// <summary>
		/// Shows a video without the network's result popup.
		/// </summary>
		public void ShowVideo()
		{
			this.ShowVideo(false);
		}

		protected AdNetwork()
		{
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Drops the listeners once.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (this.disposed)
			{
				return;
			}
			if (disposing)
			{
				this.videoStartedHandler = null;
				this.videoFinishedHandler = null;
				this.v4vcResultHandler = null;
				this.adAvailabilityChangedHandler = null;
			}
			this.disposed = true;
		}

		/// <summary>
		/// Each of these four protected methods takes the same parameters as its matching delegate.
		/// </summary>
		protected void VideoStarted()
		{
			if (this.videoStartedHandler != null)
			{
				this.videoStartedHandler();
			}
			if (this.OnVideoStarted != null)
			{
				this.OnVideoStarted();
			}
		}

		protected void VideoFinished(bool adWasShown)
		{
			if (this.videoFinishedHandler != null)
			{
				this.videoFinishedHandler(adWasShown);
			}
			if (this.OnVideoFinished != null)
			{
				this.OnVideoFinished(adWasShown);
			}
		}

		protected void V4VCResult(bool success, string name, int amount)
		{
			if (this.v4vcResultHandler != null)
			{
				this.v4vcResultHandler(success, name, amount);
			}
			if (this.OnV4VCResult != null)
			{
				this.OnV4VCResult(success, name, amount);
			}
		}

		protected void AdAvailabilityChanged(bool available, string zoneId)
		{
			if (this.adAvailabilityChangedHandler != null)
			{
				this.adAvailabilityChangedHandler(available, zoneId);
			}
			if (this.OnAdAvailabilityChanged != null)
			{
				this.OnAdAvailabilityChanged(available, zoneId);
			}
		}

		/// <summary>
		/// These three public query trackers take no arguments, while the private TrackAdQueryEvent
		/// below takes a genus string.
		/// </summary>
		public static void TrackAdQuerySent()
		{
		}

		public static void TrackAdQuerySucceeded()
		{
		}

		public static void TrackAdQueryFailed()
		{
		}

		private static void TrackAdQueryEvent(string genus)
		{
		}

		/// <summary>
		/// The private overload of the same name takes a string failureCase, and overload
		/// resolution picks by argument type, so a call with a bool always binds here.
		/// </summary>
		public static void TrackAdNetworkFailure(bool internalError)
		{
		}

		private static void TrackAdNetworkFailure(string failureCase)
		{
		}
	}
}
