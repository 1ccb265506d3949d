using Wellezo.Poker.Slots.Common.Auth;

namespace p31
{
	/// <summary>
	/// The player's chips as the client shows them: a grant adds to the count that the chip listeners follow.
	/// </summary>
	public static class ChipManager
	{
		public static void AddChips(long amount)
		{
			SlotsUserData.Instance.SetChips(SlotsUserData.Instance.chips + amount);
		}
	}
}
