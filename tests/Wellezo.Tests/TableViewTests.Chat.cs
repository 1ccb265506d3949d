using System.Collections.Generic;
using System.Linq;
using Host;
using UnityEngine;
using Wellezo.Casino.Tracking.ZTrack;
using Wellezo.Poker.UI.Chat;
using Wellezo.Poker.UI.Popups;
using Xunit;

namespace Wellezo.Tests
{
	/// <summary>
	/// The chat window's tracker at the table.
	/// </summary>
	public partial class TableTests
	{
		/// <summary>Keeps the family and genus of each tracked item.</summary>
		private class TrackedItems : IZTrackDispatcher
		{
			public readonly List<string> items = new List<string>();

			public bool DispatchZTrackItem(ZTrackItem item)
			{
				int family = item.ZTrackKeys.IndexOf("family");
				int genus = item.ZTrackKeys.IndexOf("genus");
				this.items.Add(item.ZTrackValues[family] + "/" + item.ZTrackValues[genus]);
				return true;
			}
		}

		[Fact]
		public void TheChatWindowTrackerSwitchesToTheMacrosAndTracksEachChatAction()
		{
			TrackedItems tracked = new TrackedItems();
			ZTrackPhpWrapper.Instance.SetZTrackDispatcher(tracked);
			this.tearDown += () => ZTrackPhpWrapper.Instance.SetZTrackDispatcher(null);
			TableScene scene = new TableScene();
			this.SitDown();
			Assert.True(StandInPlayer.Run(() => this.model.hasUserSeated, Seconds), "not seated");
			scene.chatButton.ShowChatWindow("chat", null);
			ChatWindowPopup popup = scene.playerChat.GetComponentInParent<ChatWindowPopup>();
			popup.gameObject.SetActive(false);
			ChatWindowTracker tracker = popup.gameObject.AddComponent<ChatWindowTracker>();
			tracker.popup = popup;
			tracker.playerChatWindow = scene.playerChat;
			tracker.playerChatObject = scene.playerChat.gameObject;
			tracker.macrosViewObject = NGUITools.AddChild(popup.gameObject);
			popup.gameObject.SetActive(true);
			StandInPlayer.Run(null, 0.05f);

			tracker.OnMacroClick();
			Assert.True(tracker.macrosViewObject.activeSelf);
			Assert.False(tracker.playerChatObject.activeSelf);
			tracker.OnPlayerChatClick();
			scene.playerChat.SendChatMessage("hello table", PlayerChatWindow.ChatMessageType.CustomMessage);
			Assert.True(StandInPlayer.Run(() => TableScene.Lines(scene.playerChat).Length == 1, Seconds), "the line did not come back");
			popup.Dismiss();
			StandInPlayer.Run(null, 0.05f);

			Assert.Equal(new[] { "chat/macros", "chat/player_chat", "chat/message_sent", "chat/closed" }, tracked.items.Where(item => item.StartsWith("chat/")));
		}
	}
}
