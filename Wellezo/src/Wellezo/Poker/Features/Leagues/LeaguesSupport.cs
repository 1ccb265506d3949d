using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Wellezo.Casino;
using Wellezo.Casino.Platform.SmartFox;
using Wellezo.Casino.Platform.SmartFox.Packets.Response;

namespace Wellezo.Poker.Features.Leagues
{
	/// <summary>
	/// Tasks that run later or again and again, on the feature registry's coroutines, one per owner and method.
	/// </summary>
	public static class Scheduling
	{
		public delegate void TaskHandler();

		public delegate void NonRepeatingDelayedTaskHandler();

		public enum StartupDelay
		{
			Zero = 0,
			Interval = 1
		}

		private static readonly HashSet<object> tasks = new HashSet<object>();

		/// <summary>
		/// The smallest multi-table tournament that the scheduler runs; this client runs none.
		/// </summary>
		public static object MinMtt { get; set; }

		public static void AddNonRepeatingDelayedTask(object owner, NonRepeatingDelayedTaskHandler task, float delayInMilliseconds)
		{
			Start(owner, new Action(task), delayInMilliseconds, false, false);
		}

		public static void CheckTask(object owner, TaskHandler task, float intervalInMilliseconds, bool repeat, StartupDelay startupDelay)
		{
			Start(owner, new Action(task), intervalInMilliseconds, repeat, startupDelay == StartupDelay.Zero);
		}

		public static void DestroyTask(object owner, NonRepeatingDelayedTaskHandler task)
		{
			tasks.Remove(Key(owner, task));
		}

		public static void RemoveTask(object owner, TaskHandler task, bool removeAll)
		{
			tasks.Remove(Key(owner, task));
		}

		private static object Key(object owner, Delegate task)
		{
			return new KeyValuePair<object, System.Reflection.MethodInfo>(owner, task.Method);
		}

		private static void Start(object owner, Action task, float intervalInMilliseconds, bool repeat, bool startNow)
		{
			object key = Key(owner, task);
			if (tasks.Add(key))
			{
				CasinoApp.Instance.features.StartCoroutine(Run(key, task, intervalInMilliseconds / 1000f, repeat, startNow));
			}
		}

		private static IEnumerator Run(object key, Action task, float intervalInSeconds, bool repeat, bool startNow)
		{
			if (!startNow)
			{
				yield return new WaitForSeconds(intervalInSeconds);
			}

			while (tasks.Contains(key))
			{
				task();
				if (!repeat)
				{
					tasks.Remove(key);
					yield break;
				}

				yield return new WaitForSeconds(intervalInSeconds);
			}
		}
	}

	/// <summary>
	/// A multi-table tournament whose results count for leagues.
	/// </summary>
	public class PokerTournament
	{
		public bool countsForLeagues { get; private set; }

		public void AddToLeaguesTournament()
		{
			this.countsForLeagues = true;
		}

		public void RemoveFromLeaguesTournament()
		{
			this.countsForLeagues = false;
		}
	}

	/// <summary>
	/// Events by name that carry whether the user won and the chips it won.
	/// </summary>
	public static class ArgEvent
	{
		public delegate void Handler(bool didUserWin, long userChipsWon);

		private static readonly Dictionary<string, Handler> handlers = new Dictionary<string, Handler>();

		public static void Subscribe(string eventName, Handler handler)
		{
			Handler current;
			handlers.TryGetValue(eventName, out current);
			handlers[eventName] = current + handler;
		}

		public static void Unsubscribe(string eventName, Handler handler)
		{
			Handler current;
			if (handlers.TryGetValue(eventName, out current))
			{
				handlers[eventName] = current - handler;
			}
		}
	}

	/// <summary>
	/// What leagues keep on this device: the last season performance the user has seen, and whether the come-back
	/// notification is on.
	/// </summary>
	public static class LeaguesPlayerPrefs
	{
		private const string HasEnabledComeBackNotificationKey = "leaguesFeature.hasEnabledComeBackNotification";

		public static int GetLastViewedSeasonPerformanceId()
		{
			return PlayerPrefs.GetInt(LeaguesFeature.LastSeenSeasonStorageKey, 0);
		}

		public static void SaveLastViewedSeasonPerformanceId(int seasonPerformanceId)
		{
			PlayerPrefs.SetInt(LeaguesFeature.LastSeenSeasonStorageKey, seasonPerformanceId);
		}

		public static void ResetHasEnabledComeBackNotification(bool enabled)
		{
			PlayerPrefs.SetInt(HasEnabledComeBackNotificationKey, enabled ? 1 : 0);
		}
	}

	/// <summary>
	/// Hands a leagues user information packet to the feature: the tier and elite flag of each seated player.
	/// </summary>
	public class ReportLeaguesUserInfoCommand
	{
		private readonly LeaguesFeature feature;

		public ReportLeaguesUserInfoCommand(LeaguesFeature feature)
		{
			this.feature = feature;
		}

		public void OnPacket(ISmartFoxPacket packet, bool isQueued)
		{
			LeaguesUserInfo userInfo = packet as LeaguesUserInfo;
			if (userInfo == null || userInfo.playerData == null)
			{
				return;
			}

			Dictionary<int, LeaguesPlayerTableInfo> players = new Dictionary<int, LeaguesPlayerTableInfo>();
			foreach (LeaguesUserInfo.PlayerData player in userInfo.playerData)
			{
				players[player.seatNumber] = new LeaguesPlayerTableInfo(player.seatNumber, player.leaguesTier, player.isElite);
			}

			this.feature.SetTablePlayerInformation(players);
		}
	}
}
