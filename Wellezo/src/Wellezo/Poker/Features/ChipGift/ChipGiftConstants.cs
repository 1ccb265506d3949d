namespace Wellezo.Poker.Features.ChipGift {
    /// <summary>
    /// The keys of a chip gift's properties (ChipGiftsFeature.ChipGifts).
    /// </summary>
    public static class ChipGiftConstants {
        public const string DictionaryKeysChipGiftZidKey = "zid";

        public const string DictionaryKeysChipGiftFirstNameKey = "firstName";
    }
}
