/*
 * Pairs a joining user's chat id and name in an object that can't change after construction; the
 * chat id starts at PlayerData.NoChatId, but the constructor always overwrites it.
 */
using Packets = Wellezo.Casino.Platform.SmartFox.Packets;

namespace Wellezo.Poker.Player
{
   public class UserJoinData
   {      
      private int m_chatId = PlayerData.NoChatId;
      private string m_name = "";

      public UserJoinData(int chatId, string name)
      {
         this.chatId = chatId;
         this.name = name;
      }

		#region Player Info properties

		public int chatId
      {
         get { return m_chatId; }
         private set { m_chatId = value; }
      }
      public string name
      {
         get { return m_name; }
         private set { m_name = value; }
      }

		#endregion
	}
}
