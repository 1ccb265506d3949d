namespace Wellezo.Casino.Network
{
    /// <summary> Keys of the parameters every EP request carries </summary>
    public static class EPParameter
    {
        /// <summary> The key of the command name </summary>
        public const string KeyCommand = "cmd";
    }
}
