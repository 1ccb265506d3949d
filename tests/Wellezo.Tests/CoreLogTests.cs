using System.Collections.Generic;
using UnityEngine;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Utility.DeviceInformation;
using Wellezo.Core.Util;
using Xunit;

namespace Wellezo.Tests
{
	[Collection("StandInPlayer")]
	public class CoreLogTests
	{
		[Fact]
		public void SingletonGivesOneInstancePerProcess()
		{
			Assert.Same(DeviceInfo.Instance, DeviceInfo.Instance);
		}

		[Fact]
		public void BehaviorSingletonIsTheAwokenComponentUntilReleased()
		{
			StandInPlayer.Reset();
			GameUnavailableChecker.ReleaseInstance();
			GameUnavailableChecker placed = new GameObject("checker").AddComponent<GameUnavailableChecker>();
			Assert.Same(placed, GameUnavailableChecker.Instance);

			GameUnavailableChecker.ReleaseInstance();
			Assert.True(placed == null);
			GameUnavailableChecker created = GameUnavailableChecker.Instance;
			Assert.NotNull(created);
			Assert.NotSame(placed, created);
			GameUnavailableChecker.ReleaseInstance();
		}

		[Fact]
		public void ErrorOnceLogsAMessageOnlyTheFirstTime()
		{
			List<string> errors = new List<string>();
			Application.LogCallback handler = (text, stack, type) => { if (type == LogType.Error) errors.Add(text); };
			Application.logMessageReceived += handler;
			try
			{
				Log.ErrorOnce("core-log-test: bucket data");
				Log.ErrorOnce("core-log-test: bucket data");
				Log.ErrorOnce("core-log-test: friends data");
			}
			finally
			{
				Application.logMessageReceived -= handler;
			}
			Assert.Equal(new[] { "core-log-test: bucket data", "core-log-test: friends data" }, errors);
		}
	}
}
