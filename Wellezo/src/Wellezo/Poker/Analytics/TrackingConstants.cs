using Wellezo.Poker.Table;

namespace Wellezo.Poker.Analytics
{
    public static class TrackingConstants
    {
        /// <summary>
        /// The table's mode as the table data's RoomType holds it (TableType's number), for the tracked events.
        /// </summary>
        public static string ModeAsSFSVariableString(TableConfiguration.GameType gameType)
        {
            return ((int)gameType).ToString();
        }
    }
}
