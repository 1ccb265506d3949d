/*
 * Declares an in-memory player message store, with messages keyed by string and guarded by a
 * dedicated lock object.
 */
using System.Collections.Generic;

namespace Economy
{
	public class PlayerMessageInMemoryDao : PlayerMessageDataAccessObject
	{
		private Dictionary<string, PlayerMessage> playerMessages;
		private readonly object playerMessagesLock = new object();

		public PlayerMessageInMemoryDao ()
		{
		}

		public void WipeAll()
		{
		}
	}
}
