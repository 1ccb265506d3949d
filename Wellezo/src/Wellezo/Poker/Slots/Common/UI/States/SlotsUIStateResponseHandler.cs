/*
 * Handler shape for slots UI states, taking a command and untyped data.
 */
namespace Wellezo.Poker.Slots.Common.UI.States
{
	public delegate bool SlotsUIStateResponseHandler(string command, object data);
}
