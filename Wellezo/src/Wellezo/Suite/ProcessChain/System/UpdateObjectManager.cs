/*
 * The game's time warp: the views that follow moving parts listen to it pausing and resuming.
 */
namespace Wellezo.Suite.ProcessChain.System
{
    public class UpdateObjectManager
    {
        public delegate void TimeWarpHandler();

        private static readonly UpdateObjectManager timeWarpManager = new UpdateObjectManager();

        public static UpdateObjectManager TimeWarpManagerSingleton
        {
            get { return timeWarpManager; }
        }

        public event TimeWarpHandler pauseCalled;
        public event TimeWarpHandler resumeCalled;
    }
}
