/*
 * Watches network reachability and raises one of three events each time it changes. On iOS a
 * native monitor linked into the player reports changes by calling the three IOSReachability
 * methods; on other platforms a coroutine polls Application.internetReachability. Both paths end
 * in FireStatusEvent, which records the status in lastNetStatus before notifying. Monitoring
 * starts in Awake and is shut down in OnDestroy.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using UnityEngine;
using Wellezo.Core.Util;

namespace Wellezo.Casino.Unity
{
	public class NetReachabilityMonitor : Behavior
	{
		/// <summary>
		/// Log channel name for the status-change messages.
		/// </summary>
		public const string Channel = "NetReachabilityMonitor";

		/// <summary>
		/// Poll period, in seconds, that Awake starts with: ten checks a second.
		/// </summary>
		private const float DefaultIntervalSecs = 0.1f;

		private float intervalSecs;

		private bool isMonitoring;

		// Delegate to fire when the network becomes unreachable.
		public event ReachabilityStatusHandler LostReachability;

		// Delegate to fire when the network becomes reachable via the carrier data network.
		public event ReachabilityStatusHandler GainedCarrierDataNet;

		// Delegate to fire when the network becomes reachable via the local area network.
		public event ReachabilityStatusHandler GainedLocalAreaNet;

		/// <summary>
		/// Status last reported; the poll compares against it so that only changes fire.
		/// </summary>
		public NetworkReachability lastNetStatus { get; private set; }

		/// <summary>
		/// "__Internal" binds these to native code statically linked into the iOS player; every
		/// call to them is guarded by an iPhone platform check.
		/// </summary>
		[DllImport ("__Internal", EntryPoint="StopIOSReachabilityMonitor")]
		private static extern void StopIOSReachabilityMonitor();

		[DllImport ("__Internal", EntryPoint="ShutdownIOSReachabilityMonitor")]
		private static extern void ShutdownIOSReachabilityMonitor();

		[DllImport ("__Internal", EntryPoint="StartIOSReachabilityMonitor")]
		private static extern void StartIOSReachabilityMonitor();

		// Use this for initialization
		public void Awake()
		{
			// Seeding with the current status means the first poll fires nothing unless the status
			// has changed since start-up.
			this.lastNetStatus = Application.internetReachability;
			this.StartMonitoring(DefaultIntervalSecs);
		}

		public void OnDestroy()
		{
			this.StopMonitoring();
			if (Application.platform == RuntimePlatform.IPhonePlayer)
			{
				ShutdownIOSReachabilityMonitor();
			}
		}

		public void StopMonitoring()
		{
			// Start and stop are paired through isMonitoring, so repeated calls to either do
			// nothing.
			if (!this.isMonitoring)
			{
				return;
			}
			this.isMonitoring = false;
			if (Application.platform == RuntimePlatform.IPhonePlayer)
			{
				StopIOSReachabilityMonitor();
			}
			else
			{
				// Stopping by name only reaches a coroutine started by name, as
				// StartMonitorCoroutine does; the loop's isMonitoring check would also end it
				// after its current wait.
				this.StopCoroutine("_MonitorCoroutine");
			}
		}

		public void StartMonitoring(float intervalSecs)
		{
			if (this.isMonitoring)
			{
				return;
			}
			this.isMonitoring = true;
			if (Application.platform == RuntimePlatform.IPhonePlayer)
			{
				StartIOSReachabilityMonitor();
			}
			else
			{
				this.StartMonitorCoroutine(intervalSecs);
			}
		}

		private void StartMonitorCoroutine(float intervalSecs)
		{
			this.intervalSecs = intervalSecs;
			this.StartCoroutine("_MonitorCoroutine");
		}

		/// <summary>
		/// Records the new status and fires the event that goes with it.
		/// </summary>
		private void FireStatusEvent(NetworkReachability status)
		{
			this.lastNetStatus = status;
			ReachabilityStatusHandler handler;
			switch (status)
			{
			case NetworkReachability.ReachableViaCarrierDataNetwork:
				handler = this.GainedCarrierDataNet;
				break;
			case NetworkReachability.ReachableViaLocalAreaNetwork:
				handler = this.GainedLocalAreaNet;
				break;
			// NotReachable and any other value count as lost reachability.
			default:
				handler = this.LostReachability;
				break;
			}
			Log.Info(LogUtil.ChannelMessage(Channel, "Reachability changed to " + status));
			if (handler != null)
			{
				handler();
			}
		}

		/// <summary>
		/// Polls the reachability every intervalSecs and fires on each change.
		/// </summary>
		private IEnumerator _MonitorCoroutine()
		{
			while (this.isMonitoring)
			{
				NetworkReachability status = Application.internetReachability;
				if (status != this.lastNetStatus)
				{
					this.FireStatusEvent(status);
				}
				// The check runs before the first wait, so a change is seen at once and then every
				// intervalSecs.
				yield return new WaitForSeconds(this.intervalSecs);
			}
		}

		/// <summary>
		/// Each takes one string argument, which is ignored; the status comes from which method is
		/// called.
		/// </summary>
		public void IOSReachabilityNone(string empty)
		{
			this.FireStatusEvent(NetworkReachability.NotReachable);
		}

		public void IOSReachabilityLocalArea(string empty)
		{
			this.FireStatusEvent(NetworkReachability.ReachableViaLocalAreaNetwork);
		}

		public void IOSReachabilityCarrier(string empty)
		{
			this.FireStatusEvent(NetworkReachability.ReachableViaCarrierDataNetwork);
		}

		/// <summary>
		/// Handlers get no arguments; lastNetStatus already holds the new status when they run.
		/// </summary>
		public delegate void ReachabilityStatusHandler();
	}
}
