/*
 * A Behavior meant for an exit button. It reacts to NGUI press messages and to Unity's per-frame
 * Update.
 */
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.Audio;

namespace Wellezo.Poker.Slots.Common.UI
{
    /// <summary>
    /// Script for an exit button
    /// </summary>
    public class ExitToSlotsLobby : Behavior
    {
        /// <summary>
        /// NGUI sends OnPress with true when a press starts and with false when it is released, so
        /// this method receives both edges.
        /// </summary>
        private void OnPress(bool isDown)
        {
            if (!isDown)
            {
                Exit();
            }
        }

        private void Update() { }

        /// <summary>
        /// Takes the machine's level down, which goes back to the machine selector.
        /// </summary>
        private void Exit()
        {
            World.Loading.UnloadLevel("Offline_Tweens");
        }
    }
}
