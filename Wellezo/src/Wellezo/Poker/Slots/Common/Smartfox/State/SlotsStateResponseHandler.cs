/*
 * Handler shape for slots packets, given the command name and packet.
 */
using Wellezo.Casino.Platform.SmartFox;

namespace Wellezo.Poker.Slots.Common.Smartfox.State
{
	public delegate bool SlotsStateResponseHandler(string command, ISmartFoxPacket packet);
}
