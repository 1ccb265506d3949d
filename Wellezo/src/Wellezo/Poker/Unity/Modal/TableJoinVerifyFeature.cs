using System.Linq;
using Wellezo.Casino.Smartfox;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Casino.Utility;
using Wellezo.Core.Util;
using Wellezo.Poker.Smartfox;

namespace Wellezo.Poker.Unity.Modal
{
	/// <summary>
	/// Joins a table from its entry (the friend at it, its server and room) once it is checked: the entry names a
	/// room and the user has a game-server session; then the joined handler runs, else the failed one.
	/// </summary>
	public static class TableJoinVerifyFeature
	{
		public const string Channel = "TableJoinVerify";

		public delegate void JoinHandler();

		public static void JoinTable(SerializableDictionary table, string source, JoinHandler joined, JoinHandler failed)
		{
			PokerSession session = SmartfoxConnectionManager.Instance.activeSession as PokerSession;
			int roomId = table == null ? 0 : table.GetInt(PokerStateMachine.RoomIdKey, 0);
			if (session == null || roomId == 0)
			{
				Log.Warning(Channel, "no table to join from {0}", source);
				failed();
				return;
			}
			Logger.Log(Channel, "join room ", roomId, " from ", source);
			session.JoinFriendAtRoom(table.GetString(PokerStateMachine.FriendZidKey), table.GetInt(PokerStateMachine.ServerIdKey, 0), roomId);
			joined();
		}

		/// <summary>
		/// Dismisses the popup shown on top.
		/// </summary>
		public static void CloseTopModal()
		{
			Popup top = UnityEngine.Object.FindObjectsOfType<Popup>().Where(p => !p.hasBeenDestroyed).OrderBy(p => p.depth).LastOrDefault();
			if (top != null)
			{
				top.Dismiss();
			}
		}
	}
}
