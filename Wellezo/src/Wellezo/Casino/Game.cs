/*
 * The game's root object, as the slots model looks it up to log the poker context when even the
 * default machine fails to load: whether the context is opened, active and exists, and the context
 * data stored under a key. This client makes none, so the lookup finds nothing to log.
 */
using System.Collections.Generic;
using UnityEngine;
using Wellezo.Casino.Utility;

namespace Wellezo.Casino
{
	public class Game : MonoBehaviour
	{
		public GameContextProvider contextProvider = new GameContextProvider();
		public GameStates Features = new GameStates();

		/// <summary>
		/// The app's screens, which the slots room scrolls back to the lobby.
		/// </summary>
		public static readonly Wellezo.Poker.Slots.Common.Screens Screens = new Wellezo.Poker.Slots.Common.Screens();

		/// <summary>
		/// Plays the game's sounds by name (the Master Audio plug-in).
		/// </summary>
		public static readonly GameAudio Audio = new GameAudio();

		/// <summary>
		/// The slots room's sounds.
		/// </summary>
		public static class SlotsResources
		{
			public const string ReelSlow = "ReelSlow";
		}
	}

	public class GameAudio
	{
		public void Play(string soundName)
		{
			MasterAudio.PlaySound(soundName);
		}
	}

	public class GameContextProvider
	{
		public bool IsOpened;
		public bool IsActive;
		public bool DoesContextExist;
	}

	public class GameStates
	{
		private readonly Dictionary<string, GameState> states = new Dictionary<string, GameState>();

		public GameState GetState(string key)
		{
			GameState state;
			states.TryGetValue(key, out state);
			return state;
		}
	}

	public class GameState
	{
		private static readonly GameState instance = new GameState();

		public GameStateData data;

		public static GameState getInstance()
		{
			return instance;
		}

		/// <summary>
		/// The user is at a public table (a lobby room, not a challenge, tournament or jump table).
		/// </summary>
		public bool IsPublicTableType
		{
			get
			{
				Wellezo.Poker.Table.PokerTableFeature table = CasinoApp.Instance == null ? null : CasinoApp.Instance.features.GetFeature<Wellezo.Poker.Table.PokerTableFeature>();
				return table != null && table.tableStateMachine != null && table.tableStateMachine.table.config.gameType == Wellezo.Poker.Table.TableConfiguration.GameType.Lobby;
			}
		}

		public void Clear()
		{
			data = null;
		}
	}

	public class GameStateData
	{
		public JSONDictionary keyValues;
	}

	public static class CorePokerContext
	{
		public const string POKER_CONTEXT_DATA = "pokerContextData";
	}
}
