namespace Wellezo.Poker.UI.Profile
{
    public partial class MuteToggle
    {
        private readonly Wellezo.Poker.MuteOption.MuteOption muteOption = new Wellezo.Poker.MuteOption.MuteOption();
    }
}
