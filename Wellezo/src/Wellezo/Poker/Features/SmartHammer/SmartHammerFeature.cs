/*
 * Declares the SmartHammer feature under its lever-style name, with text keys for its kick message
 * title and body, three snid values, two seated-user counts (3 and 6) and a dictionary field keyed
 * by int for required filled seats.
 */
using System.Collections.Generic;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Network;
using Wellezo.Casino.Platform.SmartFox.Packets.Response;
using Wellezo.Casino.Unity;
using Wellezo.Poker;

namespace Wellezo.Poker.Features.SmartHammer
{
    [CasinoFeature(Name)]
    public class SmartHammerFeature : InstantFeature
    {
        public const string SmartHammerKickTitle = "table.smarthammerkick.title";
        public const string SmartHammerKickBody = "table.smarthammerkick.body";
        public const string Name = "feature.UnifiedClient.SmartHammer";
        private const int SFXObfuscatedGuestSnid = 1024;
        private const int SFXObfuscatedFBSnid = 1001;
        private const int SFXObfuscatedSecureGuestSnid = 1018;
        private const int RequiredSeatedUsersForFiveSeats = 3;
        private const int RequiredSeatedUsersForNineSeats = 6;

        private Dictionary<int, int> requiredFilledSeatsForPlayerCount;
    }
}
