namespace Wellezo.Casino.Unity
{
	/// <summary>
	/// The events that the views send each other through the EventDispatcher by name.
	/// </summary>
	public enum EventId
	{
		HandStrengthHandValueReceived,
		FirstTimeDealerTipsAwardedEvent
	}
}
