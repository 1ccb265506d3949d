using System;
using System.Collections.Generic;
using LitJson;
using Wellezo.Core.Util;
using Wellezo.Casino.Utility;

namespace Wellezo.Casino
{
	/// <summary>
	/// What the lobby knows of the user's place, kept in the user data as JSON: the table the user is at, and the
	/// friend's table the lobby offers to join (the one of the last invitation).
	/// </summary>
	public class LobbyInfo
	{
		public const string TableIdKey = "tableId";
		public const string FriendsTableKey = "friendsTable";

		public long tableId;

		public SerializableDictionary FriendsTable;

		public static LobbyInfo Parse(string lobbyInfo)
		{
			LobbyInfo info = new LobbyInfo();
			if (string.IsNullOrEmpty(lobbyInfo))
			{
				return info;
			}
			CheckableDictionary data = JsonUtils.ToCheckable(JsonMapper.ToObject(lobbyInfo));
			info.tableId = Convert.ToInt64(data.GetValue<object>(TableIdKey, 0L));
			info.FriendsTable = HashUtil.GetDictionary(data, FriendsTableKey);
			return info;
		}

		public string ToJson()
		{
			Dictionary<string, object> data = new Dictionary<string, object>();
			data[TableIdKey] = this.tableId;
			if (this.FriendsTable != null)
			{
				data[FriendsTableKey] = this.FriendsTable;
			}
			return new CheckableDictionary(data).ToJson();
		}
	}
}
