/*
 * Declares a slots state that derives from SlotsState and passes its owning state machine to the
 * base constructor. Besides its own name constant, it holds one private method that takes a list
 * of CasinoRoom objects.
 */
using System.Collections.Generic;
using Wellezo.BuildingBlocks;
using Wellezo.Casino.Core.Util;
using Wellezo.Casino.Platform;
using Wellezo.Casino.Platform.Model;
using Wellezo.Casino.Platform.Smartfox;
using Wellezo.Casino.Platform.Smartfox.Packets;
using Wellezo.Casino.Platform.Smartfox.Packets.Request.Builder;
using Wellezo.Casino.Platform.Smartfox.Packets.Response;
using Wellezo.Casino.Platform.Smartfox.Packets.Response.Builder;
using Wellezo.Poker.Slots.Common.Smartfox.Packets.Response;
using Wellezo.Poker.Slots.Common.Smartfox.Packets.Response.Builder;
using Wellezo.Poker.Slots.Common.WMS;
using Wellezo.Poker.Slots.Common.WMS.Model;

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
        public SlotsSelectorState(SlotsStateMachine machine) : base(machine) { }

        /// <summary>
        /// Takes the rooms as a List&lt;CasinoRoom&gt;; because it is private, only code inside
        /// this class can call it.
        /// </summary>
        private void NotifyCasinoRoomListReceived(List<CasinoRoom> rooms) { }
    }
}
