namespace Wellezo.Casino.Platform
{
	/// <summary>
	/// The XP challenges' rewards: what an action (e.g. an invite from the table) earns in a hand. No XP challenge is
	/// loaded in this client, so no action earns one.
	/// </summary>
	public class NewXPManager
	{
		public string GetChallengeActionValue(string handId, string action)
		{
			return string.Empty;
		}
	}
}
