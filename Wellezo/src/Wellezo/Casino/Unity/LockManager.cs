using System;
using System.Collections.Generic;

namespace Wellezo.Casino.Unity
{
	/// <summary>
	/// The lobby's regions that open to the player as it goes on (LockRegionNames).
	/// </summary>
	public interface ILockManager
	{
		void AddUnlockListener(string regionName, Action listener);
	}

	public static class LockRegionNames
	{
		public const string TOURNAMENT_LOBBY = "tournamentLobby";
	}

	/// <summary>
	/// Keeps the listeners of each region and calls them when the region is unlocked.
	/// </summary>
	public class LockManager : ILockManager
	{
		private readonly Dictionary<string, Action> unlockListeners = new Dictionary<string, Action>();

		public void AddUnlockListener(string regionName, Action listener)
		{
			Action current;
			this.unlockListeners.TryGetValue(regionName, out current);
			this.unlockListeners[regionName] = current + listener;
		}

		public void Unlock(string regionName)
		{
			Action listeners;
			if (this.unlockListeners.TryGetValue(regionName, out listeners) && listeners != null)
			{
				listeners();
			}
		}
	}
}
