/*
 * Declares a slots state that derives from SlotsState and passes its owning state machine to the
 * base constructor. Besides its own name constant, it holds one private method that takes a list
 * of CasinoRoom objects.
 */
using System.Collections.Generic;
using Wellezo.Casino.Platform;
using Wellezo.Casino.Platform.SmartFox.Packets.Response;
using Wellezo.Poker.Slots.Common.Smartfox.Packets.Response;

namespace Wellezo.Poker.Slots.Common.Smartfox.State
{
    /// <summary>
    /// *** SHARED ***
    /// State used for requesting a list of slot rooms and for joining those rooms.
    /// </summary>
    public class SlotsSelectorState : SlotsState
    {
        /// <summary>
        /// This constant is private to this class, so it is separate from the constant of the same
        /// name in SlotsState and in the other states.
        /// </summary>
        private const string Name = "SlotsSelectorState";

        /// <summary>
        /// The machine goes straight to the SlotsState constructor; this class keeps no reference
        /// of its own to it.
        /// </summary>
        public SlotsSelectorState(SlotsStateMachine machine) : base(machine)
        {
            AddSupportedCommand(CasinoRoomList.Command, delegate(string command, Wellezo.Casino.Platform.SmartFox.ISmartFoxPacket packet)
            {
                NotifyCasinoRoomListReceived(((CasinoRoomList)packet).GetRooms(SlotsSession.Zone));
                return true;
            });
        }

        /// <summary>
        /// Takes the rooms as a List&lt;CasinoRoom&gt;; because it is private, only code inside
        /// this class can call it.
        /// </summary>
        private void NotifyCasinoRoomListReceived(List<CasinoRoom> rooms)
        {
            StateMachine.session.BroadcastCasinoRoomListReceived(rooms);
        }
    }
}
