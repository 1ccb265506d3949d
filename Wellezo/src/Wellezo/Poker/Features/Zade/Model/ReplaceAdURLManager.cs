namespace Wellezo.Poker.Features.Zade.Model
{
    /// <summary>
    /// An ad's tracking URL made the player's: its {zid} and {uid} marks replaced by the player's zid and uid.
    /// </summary>
    public class ReplaceAdURLManager
    {
        public string url { get; private set; }

        public void ReplaceAdURL(string adURL, Wellezo.Poker.Player.Player player, Wellezo.Casino.Auth.Uid uid)
        {
            this.url = (adURL ?? string.Empty).Replace("{zid}", player.zid ?? string.Empty).Replace("{uid}", uid == null ? string.Empty : uid.ToString());
        }
    }
}
