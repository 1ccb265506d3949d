namespace Wellezo.Poker.Features.TexasHoldem
{
    /// <summary>
    /// A request that names a table by its room and server; these values name none.
    /// </summary>
    public static class AllInATableRequest
    {
        public const int NoRoomId = -1;
        public const int NoServerId = -1;
    }
}
