/*
 * Declares the callback for a change in a player's best hand, given the old and new card lists.
 */
using System.Collections.Generic;
using Wellezo.Casino.Auth;
using Wellezo.Casino.Platform;

namespace Wellezo.Poker.Auth
{
    public delegate void PlayerBestHandChangedHandler(UserData userData, List<Card> oldValue, List<Card> newValue);
}
