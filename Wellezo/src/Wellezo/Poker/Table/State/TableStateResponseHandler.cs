/*
 * Handler shape matching the command handlers that the table states register.
 */
using Wellezo.Casino.Platform.SmartFox;

namespace Wellezo.Poker.Table.State
{
	public delegate bool TableStateResponseHandler(string command, ISmartFoxPacket packet);
}
