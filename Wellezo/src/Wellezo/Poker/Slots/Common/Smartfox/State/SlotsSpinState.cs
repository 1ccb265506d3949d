/*
 * Declares a slots state that derives from SlotsState and is built with its owning state machine.
 * It holds a private name constant and a private method that receives a SlotsSpin object.
 */
using Wellezo.Poker.Slots.Common.Smartfox.Packets.Response;

namespace Wellezo.Poker.Slots.Common.Smartfox.State
{
    /// <summary>
    /// *** SHARED ***
    /// This state will ask a slot server to spin using the WMS data structures.
    /// While this is a primary state that is used while spinning the reels, this
    /// state is also used to activate the free game mode.
    /// </summary>
    public class SlotsSpinState : SlotsState
    {
        private const string Name = "SlotsSpinState";

        /// <summary>
        /// The machine is forwarded to the SlotsState constructor without being stored here.
        /// </summary>
        public SlotsSpinState(SlotsStateMachine machine) : base(machine)
        {
            AddSupportedCommand(SlotsSpin.Command, delegate(string command, Wellezo.Casino.Platform.SmartFox.ISmartFoxPacket packet)
            {
                SlotsSpin spinResponse = (SlotsSpin)packet;
                // A refused spin (a bet above the balance, say) shows the server's error and
                // changes nothing.
                if (spinResponse.isError == true)
                {
                    ShowErrorPopup("Spin refused", spinResponse.errorMessage);
                    return false;
                }
                NotifySlotsSpinRecieved(spinResponse);
                return true;
            });
        }

        /// <summary>
        /// Receives the whole SlotsSpin object; it is private, so only this class can call it.
        /// </summary>
        private void NotifySlotsSpinRecieved(SlotsSpin spinResponse)
        {
            StateMachine.session.BroadcastSlotsSpinRecieved(spinResponse);
        }
    }
}
