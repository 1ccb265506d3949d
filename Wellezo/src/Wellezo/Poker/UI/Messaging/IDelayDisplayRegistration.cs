/*
 * Setters that let a display registration carry a popup id and a trigger id.
 */
namespace Wellezo.Poker.UI.Messaging
{
	public interface IDelayDisplayRegistration
	{
		void SetPopupId(int popupId);

		void SetTriggerId(int triggerId);
	}
}
