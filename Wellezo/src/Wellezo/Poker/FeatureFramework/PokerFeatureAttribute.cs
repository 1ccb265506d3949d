using Wellezo.Casino.FeatureFramework;
using System;

namespace Wellezo.Poker.FeatureFramework
{
    [AttributeUsage(AttributeTargets.All, Inherited = false, AllowMultiple = true)]
    public class PokerFeatureAttribute : CasinoFeatureAttribute
    {
        /// <summary>
        /// The name of the address portion of Poker-specific Features.
        /// </summary>
        public const string PokerLabel = "Poker";

        public PokerFeatureAttribute(string name, uint variant = 0)
            : base(PokerLabel, name, variant)
        {
        }
    }
}
