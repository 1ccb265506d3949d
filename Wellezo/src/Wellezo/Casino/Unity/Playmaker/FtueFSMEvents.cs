using UnityEngine;
using Wellezo.Casino.Unity.UI;
using Wellezo.Core.Util;
using Wellezo.Poker.UI.Screens;
using Wellezo.Poker;

#if UNITY_WP8
using Task = System.Threading.Tasks.Task;
#endif
namespace Wellezo.Casino.Unity.Playmaker
{
	public class FtueFSMEvents
	{
		public const string OnLobbyPopupPhase = "LobbyFTUEOnPopupPhase";
		public const string OnLobbyPlayNowPhase = "LobbyFTUEOnPlayNowPhase";
		public const string OnLobbyEditPhase = "LobbyFTUEOnEditPhase";
		public const string LobbyFinished = "LobbyFTUEFinished";
		public const string LobbyPopupPhaseComplete = "LobbyFTUEFinishedPopupPhase";
		public const string LobbyPlayNowPhaseComplete = "LobbyFTUEFinishedPlayNowPhase";
		public const string LobbyEditPhaseComplete = "LobbyFTUEFinishedEditPhase";
		public const string LobbySettingsMenuClosed = "LobbyFTUESettingsMenuClosed";
		public const string LobbyFtueCurrentPhase = "lobbyftue.currentphase";
		public const string OnWaitForDataPhase = "LeaguesFTUEOnWaitForDataPhase";
		public const string OnHighlightButtonPhase = "LeaguesFTUEOnHighlightButtonPhase";
		public const string OnTiersPhase = "LeaguesFTUEOnTiersPhase";
		public const string OnFirstPromotionPhase = "LeaguesFTUEOnFirstPromotionPhase";
		public const string OnSecondPromotionPhase = "LeaguesFTUEOnSecondPromotionPhase";
		public const string OnReadyToCompetePhase = "LeaguesFTUEOnReadyToCompetePhase";
		
		public const string LeaguesFinished = "LeaguesFTUEFinished";
		public const string WaitForDataPhaseComplete = "LeaguesFTUEFinishedWaitForData";
		public const string HighlightButtonPhaseComplete = "LeaguesFTUEFinishedHighlightButtonPhase";
		
		public const string NextButtonPressed = "LeaguesFTUEOnNext";
		public const string PreviousButtonPressed = "LeaguesFTUEOnPrevious";
		public const string SkipButtonPressed = "LeaguesFTUEOnSkip";
		public const string LeaguesStartHowLeaguesWorks = "LeaguesOnHowLeaguesWork";
		public const string WaitingForRankingView = "LeaguesWaitingForRankingView";
	}
}
