namespace Wellezo.Poker.Features.Leagues
{
    /// <summary>
    /// This corresponds to the value inside a_r_l, which, is the set of rate limits that the client should use for the requests it will make to the leaguesFeature ajax endpoints.
    /// </summary>
    public class LeaguesRateLimitData
    {
        /// <summary>
        /// m_w_t
        /// </summary>
        public int minimumWaitTimeInSeconds;

        /// <summary>
        /// x_w_t
        /// </summary>
        public int maximumWaitTimeInSeconds;

        /// <summary>
        /// b_w_t
        /// </summary>
        public int backoffTimeInSeconds;

        /// <summary>
        /// h_w_t
        /// </summary>
        public int hardCapTimeInSeconds;

        /// <summary>
        /// m_p_d
        /// </summary>
        public int playAHandDelayInSeconds;

        /// <summary>
        /// h_w_d
        /// </summary>
        public int handWonDelayInSeconds;

        /// <summary>
        /// u_u_t
        /// </summary>
        public int unifiedUpdateTimeInSeconds;

        /// <summary>
        /// u_c_t
        /// </summary>
        public int unifiedCheckTimeInSeconds;
    }
}
