using Zap;

namespace Wellezo.Poker.Features.Zade.Model
{
    /// <summary>An ad received for a slot, as a view at a location (the lobby) shows it.</summary>
    public class ZadeAdAppData
    {
        public readonly string location;
        public readonly Ad ad;

        public ZadeAdAppData(string location, Ad ad)
        {
            this.location = location;
            this.ad = ad;
        }
    }
}
