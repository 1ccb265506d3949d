using Wellezo.Casino.Network;
using Wellezo.Casino.Platform;
using Wellezo.Casino.Unity;
using Wellezo.Core.Util;
using Wellezo.Casino.Auth;

namespace Wellezo.Casino.Tracking.ZTrack
{
    /// <summary>
    /// This is the interface between ZTrack capabable dispatcher implementations
    /// and the classes that depend on an actual dispatcher. The reason that wellezo.casino.unity and zr did not use
    /// ZTrack itself was to remove the excess step of calling the singleton to get the dispatcher. Its simpler and
    /// more clear to simply set up the code to have an instance of a dispatcher that can do what is needed.
    /// </summary>
    public interface IZTrackDispatcher
    {
        /// <summary>
        /// Dispatches a single tracking item.
        /// </summary>
        /// <param name="item">The tracking item to dispatch.</param>
        /// <returns>true if all parameters were acceptable and the track call succeeded.</returns>
        bool DispatchZTrackItem(ZTrackItem item);
    }
}
