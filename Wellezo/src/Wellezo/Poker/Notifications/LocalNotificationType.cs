/*
 * Local notification kinds numbered explicitly from NONE at 0 to LEAGUES_END_OF_SEASON at 13, so
 * each member keeps its value if the list is reordered.
 */
namespace Wellezo.Poker.Notifications
{
    public enum LocalNotificationType
    {
        NONE = 0,
        CHIP_GIFT = 1,
        DAILY_BONUS = 2,
        BUDDY_ONLINE = 3,
        FRIEND_FEED = 4,
        ONE_ON_ONE = 5,
        WEEKLY_LEADERBOARD_COME_BACK = 6,
        WEEKLY_LEADERBOARD_TIME_REMAINING = 7,
        WEEKLY_LEADERBOARD_RESET = 8,
        LUCKY_BONUS = 9,
        LEAGUES_END_OF_INTERVAL = 10,
        LEAGUES_MID_WEEK = 11,
        LEAGUES_COME_BACK = 12,
        LEAGUES_END_OF_SEASON = 13,
    }
}
