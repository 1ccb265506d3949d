namespace Wellezo.Casino.Unity.DRAVALIN
{
	/// <summary>
	/// The token that identifies this game to the DAPI until a signed-in session replaces it: IdentifyGame opens one,
	/// CloseToken closes it once the session is established.
	/// </summary>
	public class Gametoken
	{
		public string TokenId { get; private set; }

		public void IdentifyGame()
		{
			TokenId = System.Guid.NewGuid().ToString("N");
		}

		public void CloseToken()
		{
			TokenId = null;
		}
	}
}
