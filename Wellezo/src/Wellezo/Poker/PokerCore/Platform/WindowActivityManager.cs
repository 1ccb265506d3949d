/*
 * Keeps which text field of the game's window the player is editing (the chat's, for one), from the
 * start of the edit to its end; none while nothing is edited.
 */
namespace Wellezo.Poker.PokerCore.Platform
{
    public static class WindowActivityManager
    {
        /// <summary>
        /// The field being edited, or null.
        /// </summary>
        public static string editedField { get; private set; }

        public static void OnBeginEdit(string field)
        {
            editedField = field;
        }

        public static void OnEndEdit()
        {
            editedField = null;
        }
    }
}
