using System;
using System.Collections;
using System.Runtime.InteropServices;
using UnityEngine;

namespace Wellezo.Casino.Unity
{
	public class NetReachabilityMonitor : Behavior
	{
		public const string Channel = "NetReachabilityMonitor";

		private const float DefaultIntervalSecs = 0.1f;

		private float intervalSecs;

		private bool isMonitoring;

		// Delegate to fire when the network becomes unreachable.
		public event ReachabilityStatusHandler LostReachability;

		// Delegate to fire when the network becomes reachable via the carrier data network.
		public event ReachabilityStatusHandler GainedCarrierDataNet;

		// Delegate to fire when the network becomes reachable via the local area network.
		public event ReachabilityStatusHandler GainedLocalAreaNet;

		public NetworkReachability lastNetStatus { get; private set; }

		[DllImport ("__Internal", EntryPoint="StopIOSReachabilityMonitor")]
		private static extern void StopIOSReachabilityMonitor();

		[DllImport ("__Internal", EntryPoint="ShutdownIOSReachabilityMonitor")]
		private static extern void ShutdownIOSReachabilityMonitor();

		[DllImport ("__Internal", EntryPoint="StartIOSReachabilityMonitor")]
		private static extern void StartIOSReachabilityMonitor();

		// Use this for initialization
		public void Awake()
		{
		}

		public void Destroy()
		{
		}

		public void StopMonitoring()
		{
		}

		public void StartMonitoring(float intervalSecs)
		{
		}

		private void StartMonitorCoroutine(float intervalSecs)
		{
		}

		private void FireStatusEvent(NetworkReachability status)
		{
		}

		private IEnumerator _MonitorCoroutine()
		{
			yield return null;
		}

		public void IOSReachabilityNone(string empty)
		{
		}

		public void IOSReachabilityLocalArea(string empty)
		{
		}

		public void IOSReachabilityCarrier(string empty)
		{
		}

		public delegate void ReachabilityStatusHandler();
	}
}
