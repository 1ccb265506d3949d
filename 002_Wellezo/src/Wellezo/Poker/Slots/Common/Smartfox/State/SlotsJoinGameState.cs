/*
 * Forwards join results from this state to the slots session, which it reaches through its state
 * machine. A room join raises the session's joinRoomSuccess event. A game join raises
 * joinGameSuccess, passing the game id, machine name and smart bet through unchanged to
 * subscribers of that event.
 */
using System.Collections.Generic;
using System.Runtime.Remoting.Messaging;
using Wellezo.Casino.Platform.SmartFox;
using Wellezo.Casino.Platform.SmartFox.Packets;
using Wellezo.Casino.Platform.SmartFox.Packets.Request;
using Wellezo.Casino.Platform.SmartFox.Packets.Response;
using Wellezo.Casino.StateMachine;
using Wellezo.Casino.Utility;
using Wellezo.Poker.Slots.Common.Smartfox.Packets.Request;
using Wellezo.Poker.Slots.Common.Smartfox.Packets.Response;
using KeyValuePair = SmartFox2X.Entities.Data.KeyValuePair;

namespace Wellezo.Poker.Slots.Common.Smartfox.State
{
    public class SlotsJoinGameState : SlotsState
    {
        private const string Name = "SlotsJoinGameState";

        private void NotifyJoinRoomReceived()
        {
            StateMachine.session.BroadcastJoinRoomReceived();
        }

        private void NotifySlotsJoinGameRecieved(string gameId, string currentMachine, long smartBet)
        {
            StateMachine.session.BroadcastSlotsJoinGameRecieved(gameId, currentMachine, smartBet);
        }
    }
}
