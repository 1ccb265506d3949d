/*
 * Holds a room's id, game type and theme, which are set once by the constructor and read-only
 * afterwards; before assignment the fields default to 0, "UNKNOWN" and "default".
 */
namespace Wellezo.Casino.Platform
{
	public class CasinoRoom
	{
		private int idValue = 0;
		private string gameTypeValue = "UNKNOWN";
		private string themeValue = "default";

		public CasinoRoom (int id, string gameType, string theme)
		{
			this.id = id;
			this.gameType = gameType;
			this.theme = theme;
		}

		public int id { get { return idValue; } private set { idValue = value; } }
		public string gameType { get { return gameTypeValue; } private set { gameTypeValue = value; } }
		public string theme { get { return themeValue; } private set { themeValue = value; } }
	}
}
