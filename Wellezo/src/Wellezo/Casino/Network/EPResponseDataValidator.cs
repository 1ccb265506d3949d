using Wellezo.Casino.Network;

namespace Wellezo.Casino.Network
{
    /// <summary>
    /// Delegates for validating and handling responses
    /// </summary>
	public delegate bool EPResponseDataValidator(EPResponse response);
	public delegate void EPResponseHandler(EPResponse response);
}
