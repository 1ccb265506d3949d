/*
 * Push notification kinds numbered explicitly from 1 to 25. No member has the value 0, so
 * default(PushNotificationType) does not correspond to any named kind.
 */
namespace Wellezo.Poker.Notifications
{
    public enum PushNotificationType
    {
        ONLINE = 1,
        REACTIVATE = 2,
        NEWBUDDY = 3,
        LEVELUP = 4,
        BIGHANDWIN = 5,
        BIGPOTWIN = 6,
        ALLINBIG = 7,
        BIGHANDLOSS = 8,
        ACHIEVEMENT = 9,
        HIGHLOW = 10,
        ONE_ON_ONE = 11,
        LEADERBOARD = 12,
        SENDGIFT = 13,
        SITNGO_PLAY = 14,
        SITNGO_WON = 15,
        SHOOTOUT_PLAY = 16,
        SHOOTOUT_WON = 17,
        PROFILE_VIEWED = 18,
        LOTTO = 19,
        REACT_PN = 20,
        SCRATCHER = 21,
        SHAREASPIN = 22,
        BLACKJACK_BONUS = 23,
        RIVAL_ONLINE = 24,
        LB_BUDDY_PASSED_YOU = 25

    } // enum

} // namespace
