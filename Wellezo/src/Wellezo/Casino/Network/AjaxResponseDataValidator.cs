using Wellezo.Casino.Network;

namespace Wellezo.Casino.Network
{
    /// <summary>
    /// Delegates for validating and handling responses
    /// </summary>
    public delegate bool AjaxResponseDataValidator(AjaxResponse response);
    public delegate void AjaxResponseHandler(AjaxResponse response);
}
